using CrossCarrier.Localizations;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public partial class ChangePCPFragment
    {
        // The change-PCP call-back request went through: thank the member and go back.
        void AlertDialog()
        {
            var changeMyPcp = new ChangeMyPcp();
            var builder = AlertUtils.ShowAlert(Activity, changeMyPcp.GetSuccessMessageTitle(), changeMyPcp.GetSuccessMessage(),
                Localization.SharedLocalization.GetString("Common_OK"), () => Activity.Finish());
            builder.Create().Show();
        }
    }
}
