using Android.App;
using Android.OS;

namespace CrossCarrier.Droid
{
    // One notification of the inbox's notifications list (NonSecureNotificationFragment): the intent carries the
    // section ("sectionType") and the item as JSON ("notificationListItemJson") for NonSecureNotificationDetailFragment.
    [Activity(Label = "Details", ParentActivity = typeof(NonSecureNotificationActivity))]
    public class NonSecureNotificationDetailActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            var sectionType = (SectionType)Intent.GetIntExtra("sectionType", (int)SectionType.NBA);
            var fragment = NonSecureNotificationDetailFragment.NewInstance(sectionType, Intent.GetStringExtra("notificationListItemJson"));

            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, fragment).Commit();
        }
    }
}
