using CrossCarrier.Localizations;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public static class ContactUsConstants
    {
        // The line Contact Us offers when the plan's contact configuration can't be had: the app's support number,
        // named and numbered as on the Settings screen.
        public static ContactUsConfiguration ApplicationSupportNumber
        {
            get
            {
                return new ContactUsConfiguration
                {
                    Name = "ApplicationSupport",
                    DisplayName = Localization.SharedLocalization.GetString("Settings_AppSupport"),
                    PhoneNumber = Localization.SharedLocalization.GetString("Settings_AppSupportNumber"),
                    ContactType = ContactUsConfiguration.CONTACT_TYPE_DIRECT
                };
            }
        }
    }
}
