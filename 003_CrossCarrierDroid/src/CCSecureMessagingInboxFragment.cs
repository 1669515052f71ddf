/*
 * Adapts the inbox to this app's screens. Composing opens the compose activity with no reply
 * message, so it starts blank. Opening a message starts the detail activity and then marks the
 * message read. Choosing the notifications folder opens the app's own notifications screen, and
 * other folders are left to the base class. Viewing the folder list finishes the hosting activity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Synevan.Securemessaging.Component.Client;
using Com.Synevan.Securemessaging.Component.Session;
using Com.Synevan.Securemessaging.Data.Entity.Token;
using Com.Synevan.Securemessaging.UI.Fragments;
using Com.Synevan.Securemessaging.UI.Utilities;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
	[Activity(Label = "Compose Message")]
	public class CCSecureMessagingInboxFragment : SecureMessagingInboxFragment
	{

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			if (Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Dashboard_Messages"));
			}
			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
			Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:messages", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:home"));
		}


		public override void ComposeMessage()
		{
			Intent intent = new Intent(MActivity, typeof(CCSecureMessagingComposeActivity));
			intent.PutExtra("clientId", Client.ClientId);
			intent.PutExtra("backButtonTitleStr", "Back to Messages");
			StartActivity(intent);
		}

		public override void ViewMessage(Com.Synevan.Securemessaging.Component.Client.AppMessage message)
		{
			Bundle bundle = new Bundle();
			bundle.PutSerializable("messageBundle", message);
			// The message travels inside a nested bundle stored under "message", with the key
			// "messageBundle" inside it, so reading it back takes both keys.
			Intent intent = new Intent(Activity, typeof(CCSecureMessagingDetailActivity));
			intent.PutExtra("clientId", Client.ClientId);
			intent.PutExtra("message", bundle);
			StartActivity(intent);
			UpdateMessageReadStatus(message);
		}

		public override void ViewFolders()
		{
			Activity.Finish();
		}

		public override void DidSelectFolder(Com.Synevan.Securemessaging.Component.Client.AppFolder folder)
		{
			if (folder.GetFolderType() == AppFolder.FolderType.FolderTypeNotifications)
			{
				Intent intent = new Intent(MActivity, typeof(NonSecureNotificationActivity));
				StartActivity(intent);
			}
			else
			{
				base.DidSelectFolder(folder);
			}
		}

		public override void ViewMessageSection(AppFolder folder)
		{

			// Nothing happens without a client. A regular folder opens the folder screen only when
			// the mailbox exists and holds at least one folder; otherwise the tap is ignored. The
			// notifications folder goes through DidSelectFolder, which opens the notifications
			// screen.
			if (Client != null)
			{
				if (folder.GetFolderType() != AppFolder.FolderType.FolderTypeNotifications)
				{
					AppMailbox mailbox = Client.Mailbox;
					if (mailbox != null && mailbox.MailboxFolders.Count > 0)
					{
						Intent intent = new Intent(MActivity, typeof(CCSecureMessagingFolderSelectionActivity));
						intent.PutExtra("clientId", Client.ClientId);
						intent.PutExtra("folder", folder);
						StartActivity(intent);
					}
				}
				else
				{
					DidSelectFolder(folder);
				}
			}
		}
	}
}
