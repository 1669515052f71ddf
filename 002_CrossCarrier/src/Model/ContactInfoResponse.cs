/*
 * Reply model carrying only the statusCode string of a contact-info call.
 */
namespace CrossCarrier.Model
{
    public class ContactInfoResponse
    {
        public string statusCode {get;set;}
    }
}
