/*
 * Copies the scheduled-call flag, toll-free number and comments from the launching Intent onto a
 * new NurseLineFragment, then adds that fragment to the container.
 */
using Android.App;
using Android.Views;
using Android.OS;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// StateHidden keeps the soft keyboard closed when the screen opens.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.StateHidden)]
    public class NurseLineActivity : BaseActivityActionBarActivity
    {
        private string tollFreeNumber = "";
        private string comments = string.Empty;
        private bool hasScheduledCall;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            hasScheduledCall = Intent.GetBooleanExtra("hasScheduledCall", false);
            // GetStringExtra returns null for a missing key, replacing the empty-string default.
            tollFreeNumber = Intent.GetStringExtra("tollFreeNumber");
            // The extra key is itself a localized string, so the sender must look up the key the
            // same way. If the keys differ, comments is null.
            comments = Intent.GetStringExtra(Localization.SharedLocalization.GetString("Common_Comments"));

            NurseLineFragment fragment = new NurseLineFragment();
            fragment.HasScheduledCall = hasScheduledCall;
            fragment.TollFreeNumber = tollFreeNumber;
            fragment.Comments = comments;

            SupportFragmentManager.BeginTransaction().Add(Resource.Id.container, fragment).Commit();
        }
    }
}
