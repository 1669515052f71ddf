/*
 * Provider details, all held as strings: type, competence, speciality, specific issue, name,
 * consultant and contact. The constructor sets each one to null explicitly, which is also its
 * default, so a new instance carries no provider data.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApProvider
    {

        public string provider_type { get; set; }
        public string provider_competence { get; set; }
        public string provider_speciality { get; set; }
        public string provider_specific_issue { get; set; }
        public string provider_name { get; set; }
        public string provider_consultant { get; set; }
        public string provider_contact { get; set; }

        public ApProvider()
        {
            provider_type = null;
            provider_competence = null;
            provider_speciality = null;
            provider_specific_issue = null;
            provider_name = null;
            provider_consultant = null;
            provider_contact = null;
        }
    }
}
