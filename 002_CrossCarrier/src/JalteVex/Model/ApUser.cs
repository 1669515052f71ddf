/*
 * User identity with username, first and last name, an external id and an effective user id, all
 * held as strings.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApUser : ApBase
    {
       public string username { get; set; }
       public string first_name { get; set; }
       public string last_name { get; set; }
       public string external_id { get; set; }
       public string effective_user_id { get; set; }

       public ApUser()
        {
        }
    }
}
