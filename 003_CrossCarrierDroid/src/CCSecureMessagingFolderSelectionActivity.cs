/*
 * Shows the messages of one mailbox folder. The client is looked up by the "clientId" extra and
 * the folder is read from the "folder" extra. Both are handed to an inbox fragment placed in the
 * fragments container, under a localized toolbar title.
 */
using Android.OS;
using Com.Synevan.Securemessaging.Component.Client;
using Com.Synevan.Securemessaging.UI.Fragments;
using Com.Synevan.Securemessaging.UI.Utilities;

using Android.Content;
using Android.Views;
using Android.Widget;
using Android.App;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
	[Activity(Label = "Folders")]
	public class CCSecureMessagingFolderSelectionActivity : BaseActivityActionBarActivity
	{
		public CCSecureMessagingFolderSelectionActivity() : base()
		{
		
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Dashboard_Messages"));

			string clientId = Intent.GetStringExtra("clientId");
			AppMailboxClient client = MailboxClientHolder.Instance.GetClient(clientId);
			AppFolder folder = (AppFolder)Intent.GetSerializableExtra("folder");

			if (FindViewById(Resource.Id.fragments) != null)
			{
				CCSecureMessagingInboxFragment fragment = new CCSecureMessagingInboxFragment();
				fragment.Client = client;
				fragment.Folder = folder;
				fragment.FromScreen = "";
				SupportFragmentManager.BeginTransaction().Add(Resource.Id.fragments, fragment).Commit();
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// The home button finishes the activity, but the item is still passed to the base
			// handler, so any base handling of it runs as well.
			if (item.ItemId == Android.Resource.Id.Home)
			{

				Finish();
			}
			return base.OnOptionsItemSelected(item);
		}
	}
}
