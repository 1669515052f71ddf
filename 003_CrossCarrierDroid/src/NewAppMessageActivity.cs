/*
 * Shows a NewAppMessageFragment in the frame layout. The back key opens LoginActivity in a fresh
 * task instead of returning to earlier screens.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace CrossCarrier.Droid
{
    [Activity(Label = "NewAppMessageActivity")]
    public class NewAppMessageActivity : BaseActivityNoActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Android.App.FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.frame_layout_activity, new NewAppMessageFragment());
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            Intent intent = new Intent(this, typeof(LoginActivity));
            // NewTask combined with ClearTask removes every activity already in the task, this one
            // included, before LoginActivity starts.
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            StartActivity(intent);
        }
    }
}
