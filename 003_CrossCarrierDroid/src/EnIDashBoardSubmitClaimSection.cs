/*
 * Builds a dashboard card: a FrameLayout that inflates the submit-claim layout, shows a localized
 * label and opens EnISubmitClaimActivity when the card is tapped.
 */
using System;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V7.Widget;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
	[Activity(Label = "EnIDashBoardSubmitClaimSection")]
	public class EnIDashBoardSubmitClaimSection : FrameLayout
	{
		/// <summary>
		/// Kept so the click handler can start the activity after construction.
		/// </summary>
		Context context;
		CardView eniDashboardSubmitClaim;
		TextView eniSubmitClaimTextView;

		public EnIDashBoardSubmitClaimSection(Context context) : base(context)
		{
			this.context = context;
			var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			// Inflated with no parent and then attached with AddView, so the inflated layout
			// becomes the only child of this FrameLayout.
			var view = inflater.Inflate(Resource.Layout.EnIDashBoardSubmitClaimSection, null);

			eniDashboardSubmitClaim = view.FindViewById<CardView>(Resource.Id.endiDashboardSubmitClaim);
			eniSubmitClaimTextView = view.FindViewById<TextView>(Resource.Id.submitAClaimTextView);
			eniSubmitClaimTextView.Text = Localization.SharedLocalization.GetString("Claims_EnISubmitAClaim");


			eniDashboardSubmitClaim.Click += endiSubmitClaimClick;

			this.AddView(view);
		}

		void endiSubmitClaimClick(object sender, System.EventArgs e)
		{
			Intent intent = new Intent(context, typeof(EnISubmitClaimActivity));
			context.StartActivity(intent);
		}

		/// <summary>
		/// Returns the same localized string that the card shows as its label.
		/// </summary>
		public string GetTitle()
		{
			return Localization.SharedLocalization.GetString("Claims_EnISubmitAClaim");
		}
	}
}
