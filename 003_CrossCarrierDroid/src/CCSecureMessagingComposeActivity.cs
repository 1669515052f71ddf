/*
 * Hosts the secure-message compose screen. It finds the mailbox client by the "clientId" extra in
 * the shared client holder. When a "replyMessage" extra is present, it puts a reply fragment into
 * the fragments container. Otherwise it adds a new-message fragment filled with the signed-in
 * member's details from the shared configuration. Fragments can later swap themselves in through
 * SmReplaceFragment, which records each swap on the back stack.
 */
using Android.OS;
using Com.Synevan.Securemessaging.Component;
using Com.Synevan.Securemessaging.Component.Client;
using Com.Synevan.Securemessaging.Component.Session;
using Com.Synevan.Securemessaging.Data.Entity.Token;
using Com.Synevan.Securemessaging.UI.Domain;
using Com.Synevan.Securemessaging.UI.Fragments.Compose;
using Com.Synevan.Securemessaging.UI.Utilities;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Localizations;

using System;
using Android.Content;
using Android.Views;
using Android.App;
using Com.Synevan.Securemessaging.UI.Activity;
using Android.Support.V4.App;

namespace CrossCarrier.Droid
{
	[Activity(Label = "Compose Message")]
	public class CCSecureMessagingComposeActivity : BaseActivityActionBarActivity, ISecureMessagingActivity
	{
		private AppMailboxClient client;

		public CCSecureMessagingComposeActivity() : base()
		{
		
		}

		/// <summary>
		/// The new modifier hides the base class's Client behind this field, so code that holds
		/// this activity typed as the base class reads the base member, not this one.
		/// </summary>
		public  new AppMailboxClient Client
		{
			get
			{
				return client;
			}
			set
			{
				client = value;
			}
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SupportActionBar.SetDisplayHomeAsUpEnabled(false);	//force false so we don't allow the top back button navigation from here.
			SupportActionBar.SetHomeButtonEnabled(false);

			string clientId = Intent.GetStringExtra("clientId");
			this.Client = MailboxClientHolder.Instance.GetClient(clientId);
			AppMessage replyMessage = (AppMessage)Intent.GetSerializableExtra("replyMessage");

			MessageComposeDetails messageDetails = new MessageComposeDetails();

			messageDetails.MemberDOB = Configuration.SharedConfiguration.GetDateOfBirthDisplay();
			messageDetails.MemberName = Configuration.SharedConfiguration.GetFullName();
			messageDetails.MemberFirstName = Configuration.SharedConfiguration.GetFirstName();
			messageDetails.MemberLastName = Configuration.SharedConfiguration.GetLastName();
			messageDetails.MemberPolicy = Configuration.SharedConfiguration.GetLegacyPolicyNumber();
			messageDetails.MemberId = Configuration.SharedConfiguration.GetMemberId();


			string backButtonTitleStr = Intent.GetStringExtra("backButtonTitleStr");
			messageDetails.BackButtonTitle = backButtonTitleStr;
			// Fragments are added only when the current layout has a fragments container. Without
			// one, the screen shows no compose content.
			if (FindViewById(Resource.Id.fragments) != null)
			{

				Android.Support.V4.App.Fragment fragment;

				Bundle bundle = new Bundle();
				bundle.PutString("clientId", Client.ClientId);

				// The reply path passes only the message being answered. The member details built
				// above reach the fragment only on the new-message path.
				if (replyMessage != null)
				{
					fragment = new MessageComposeReplyFragment();
					bundle.PutSerializable("replyMessage", replyMessage);
				}
				else {
				
					fragment = new MessageComposeDetailsFragment();
					bundle.PutSerializable("messageDetails", messageDetails);
				}

				fragment.Arguments = bundle;

				SupportFragmentManager.BeginTransaction().Add(Resource.Id.fragments, fragment).Commit();
			}


		}

		public void SmReplaceFragment(Android.Support.V4.App.Fragment fragment, string fragmentName)
		{
			Android.Support.V4.App.FragmentTransaction fragmentTx = SupportFragmentManager.BeginTransaction();
			fragmentTx.Replace(Resource.Id.fragments, fragment);
        	fragmentTx.AddToBackStack(fragmentName);
        	// CommitAllowingStateLoss lets the swap go through even after the activity state has
        	// been saved. The swap is then lost if the activity is later restored from that state.
        	fragmentTx.CommitAllowingStateLoss();
		}
	}
}
