using Android.OS;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// A plain message dialog over the cost-estimator screens: the provider profile shows a premium
    /// designation's title (line1) and its two explanation lines (line4, line5) in it.
    /// </summary>
    public class AlertDialogFragment : Android.Support.V4.App.DialogFragment
    {
        public static readonly string TAG = "AlertDialogFragment";

        public static AlertDialogFragment NewInstance(string title, string message, string detail)
        {
            var fragment = new AlertDialogFragment();
            var args = new Bundle();
            args.PutString("title", title);
            args.PutString("message", message);
            args.PutString("detail", detail);
            fragment.Arguments = args;
            return fragment;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var message = Arguments.GetString("message", "");
            var detail = Arguments.GetString("detail", "");
            if (detail.Length > 0)
            {
                message = message.Length > 0 ? message + "\n\n" + detail : detail;
            }
            return new Android.App.AlertDialog.Builder(Activity)
                .SetTitle(Arguments.GetString("title", ""))
                .SetMessage(message)
                .SetPositiveButton(Localization.SharedLocalization.GetString("Common_Okay"), (sender, e) => Dismiss())
                .Create();
        }
    }
}
