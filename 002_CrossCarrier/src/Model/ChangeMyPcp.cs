/*
 * Supplies a success message's title and body, each looked up by resource key in the shared
 * localization strings rather than hard-coded.
 */
using static CrossCarrier.Localizations.Localization;
using System.Text;

namespace CrossCarrier.Model
{
    public class ChangeMyPcp
    {
        public string GetSuccessMessageTitle()
        {
            return SharedLocalization.GetString("Common_ThankYou");
        }

        public string GetSuccessMessage()
        {
            return SharedLocalization.GetString("CandS_Pcp_ConfirmMessage");
        }
    }
}
