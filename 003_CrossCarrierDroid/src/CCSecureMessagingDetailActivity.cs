/*
 * Opens the detail screen for one secure message, after recording an analytics state and setting
 * the toolbar title. It takes a client id string and a serialized message from the launching
 * intent, passes both to a detail fragment and swaps that fragment into the content frame.
 */
using System;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using CrossCarrier.Localizations;
using Newtonsoft.Json;
using Com.Synevan.Securemessaging.Component.Client;
using Com.Synevan.Securemessaging.Component.Provider;
using CrossCarrier.Model;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
	[Android.App.Activity()]
	public class CCSecureMessagingDetailActivity : BaseActivityActionBarActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Adobe analytics
			Analytics.TrackState("dordedex:health4me:messages:read message", AdobeAnalyticsHelper.CreateActionAnalyticsWithKPI_ReadMessage(true, "dordedex:health4me:messages:read message", "messages"));

 			SupportActionBar.SetDisplayHomeAsUpEnabled(false);
			SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Dashboard_Messages"));

			string clientId = Intent.GetStringExtra("clientId");
			var bundle = Intent.GetBundleExtra("message");
			// The launching intent has to carry a bundle under "message", and that bundle must
			// hold the message as a serializable under "messageBundle".
			var message = (AppMessage)bundle.GetSerializable("messageBundle");

			CCSecureMessagingDetailFragment sMDetailFragment = new CCSecureMessagingDetailFragment();
			Bundle partnerBundle = new Bundle();
			partnerBundle.PutString("clientId", clientId);
			// Only the client id goes into the fragment's arguments. The message is set straight
			// on a property of the fragment instance.
			sMDetailFragment.Arguments = partnerBundle;
			sMDetailFragment.Message = message;

			ReplaceFragment(sMDetailFragment);
		}

		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
		{
			var fragmentTransaction = SupportFragmentManager.BeginTransaction();
			// Replace removes whatever fragment is already in content_frame. Commit schedules the
			// transaction rather than running it at once.
			fragmentTransaction.Replace(Resource.Id.content_frame, fragment);
			fragmentTransaction.Commit();
		}
	}
}
