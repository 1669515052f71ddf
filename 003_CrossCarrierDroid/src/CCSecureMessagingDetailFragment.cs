/*
 * Customizes the message detail screen. When the host is the app's base activity, it sets the
 * toolbar title. It also makes the reply button visible. On reply, it records an analytics action
 * and opens the compose screen with the shown message as the one being answered. Going back to the
 * messages only finishes the hosting activity.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Synevan.Securemessaging.UI.Fragments;
using Com.Synevan.Securemessaging.UI.Utilities;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
	public class CCSecureMessagingDetailFragment : MessageDetailFragment
	{
		public CCSecureMessagingDetailFragment()
		{
		}


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			if (Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Dashboard_Messages"));
			}
			Button replyButton = view.FindViewById<Button>(Resource.Id.sm_message_detail_reply_button);
			replyButton.Visibility = Android.Views.ViewStates.Visible;
			return view;
		}

		public override void Reply()
		{
			Com.Adobe.Mobile.Analytics.TrackAction("Inbox Reply", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:inbox:reply", "dordedex:health4me:reply", ""));	
			Intent intent = new Intent(Activity, typeof(CCSecureMessagingComposeActivity));
			intent.PutExtra("clientId", Client.ClientId);
			// Because this "replyMessage" extra is present, the compose activity puts the reply
			// fragment in place of the blank new-message fragment.
			intent.PutExtra("replyMessage", Message);
			intent.PutExtra("backButtonTitleStr", "Back to Messages");
			StartActivity(intent);
		}

		public override void GoBackToMessages()
		{
			Activity.Finish();
		}
	}
}
