/*
 * Shows a list of claims in a RecyclerView and opens a details screen when a row is tapped.
 * ClaimsAdapter fills each ClaimViewHolder from claimList, using memberClaimsDictionary to resolve
 * the patient name, and chooses country, amount and date formats by whether the configuration
 * marks the user as global or standard. A tap travels from ClaimViewHolder.OnClick to the
 * adapter's onItemClick. That method first notifies the outer listener, then loads full details
 * through IClaimService and starts ClaimDetailsActivity with the claim serialized as JSON.
 */
using Android.Content;
using System.Net.Http;
using Android.Support.V7.Widget;
using System.Collections.Generic;
using Android.Views;
using Android.App;
using Android.Graphics;
using Android.Widget;
using CrossCarrier.Model;
using System;
using CrossCarrier.Utilities;
using CrossCarrier.Model.Configuration;
using Newtonsoft.Json;
using CrossCarrier.Services;

using Debug = System.Diagnostics.Debug;
using CrossCarrier.Localizations;
using Android.Text.Format;


namespace CrossCarrier.Droid
{
    /// <summary>
    /// Acts as both the RecyclerView adapter and the click target of its own view holders, so every
    /// row tap passes through onItemClick here.
    /// </summary>
    public class ClaimsAdapter : RecyclerView.Adapter, OnClaimsItemClickListener
    {
		/// <summary>
		/// Two-digit month/day/year format, used only for standard users; global users get the
		/// configuration's own date format.
		/// </summary>
		private const string DATE_FORMAT = "MM/dd/yy";
		/// <summary>
		/// Claims grouped by patient full name, passed to getMemberName so rows and the details
		/// screen show the same member name.
		/// </summary>
		private Dictionary<string, List<Claim>> memberClaimsDictionary;
		List<Claim> claimList;
        ClaimsSummaryActivity activity;
        private readonly IClaimService _claimService;
		/// <summary>
		/// Outer listener, notified on every tap before the details request starts, including taps
		/// on positions outside the list.
		/// </summary>
		private OnClaimsItemClickListener claimClickListener;

		public ClaimsAdapter(List<Claim> claimList, Dictionary<string, List<Claim>> memberClaimsDictionary, ClaimsSummaryActivity activity, IClaimService claimService, OnClaimsItemClickListener claimClickListener)
		{
            this.activity = activity;
            this.memberClaimsDictionary = memberClaimsDictionary;
		    this.claimList = claimList;
            _claimService = claimService;
			this.claimClickListener = claimClickListener;
		}

        /// <summary>
        /// Row count comes from claimList alone; the member dictionary has no effect on how many
        /// rows appear.
        /// </summary>
        public override int ItemCount => claimList.Count;

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// A position outside claimList yields a null claim instead of throwing here; only the
			// null-conditional provider line below guards against that null.
			var claim = position >= 0 && claimList?.Count > position ? claimList[position] : null;
            var viewHolder = holder as ClaimViewHolder;
            // The holder is re-pointed at this adapter on every bind, so taps on recycled rows
            // still reach onItemClick.
            viewHolder.setClickListener(this);
			viewHolder.patientNameTextView.Text = CrossCarrier.Utilities.ClaimsUtilities.getMemberName(claim, memberClaimsDictionary);
			// Blank or missing provider names show as empty text; otherwise the name is trimmed
			// and title-cased.
			viewHolder.providerNameTextView.Text = string.IsNullOrEmpty(claim?.Provider?.Trim()) ? "" : claim.Provider.Trim().ToTitleCase();
            viewHolder.providerNameTextView.SetTypeface(null, TypefaceStyle.Bold);
			viewHolder.claimTypeTextView.SetTextColor(BrandManager.GetPrimaryColor());
            if (Configuration.SharedConfiguration.IsGlobalUser())
			{
				viewHolder.claimTypeTextView.Text = claim.ClaimCountry;
				// Hides the type line when the claim has no country, so the row has no empty gap.
				viewHolder.claimTypeTextView.Visibility = string.IsNullOrEmpty(viewHolder.claimTypeTextView.Text) ? ViewStates.Gone : ViewStates.Visible;

				// Global users see the billed amount in its original currency, written as the
				// currency, a space, then the amount.
				viewHolder.claimAmountTextView.Text = claim.amountBilledCurrency + " " + claim.amountBilledInOriginalCurrency;
                viewHolder.dateTextView.Text = Configuration.SharedConfiguration.GetDateInConfigurationFormat(claim.DateOfService);
            }
            else if (Configuration.SharedConfiguration.IsStandardUser())
			{
                viewHolder.claimTypeTextView.Text = claim.GetClaimTypeForDisplay();      
				if (claim.IsMedicalClaim() || claim.IsDentalClaim())
				{
					// Medical and dental rows show the billed amount; AsCurrency has already
					// produced a string, so the format pattern only passes it through.
					viewHolder.claimAmountTextView.Text = string.Format("{0:0.00}", claim.AmountBilled.AsCurrency());
				}
				else if (claim.IsRxClaim())
				{
					// Rx rows show the total cost, with a missing member share counted as zero;
					// for example 12.50 paid by the member plus 30.00 paid by the plan shows as
					// 42.50.
					viewHolder.claimAmountTextView.Text = (claim.AmountPaidByYou.GetValueOrDefault() + claim.AmountPaidByPlan).AsCurrency();
				}
				viewHolder.dateTextView.Text = claim.DateOfService.ToString(DATE_FORMAT);

				if (claim.IsMedicalClaim() || claim.IsDentalClaim())
				{
                    // Icons are driven only by the first manage-claim entry; a missing detail or
                    // an empty list hides all three.
                    if (claim.medicalClaimDetail != null && claim.medicalClaimDetail.manageClaim != null && claim.medicalClaimDetail.manageClaim.Count > 0)
					{
						var manageClaim = claim.medicalClaimDetail.manageClaim[0];
						// Every branch sets all three icons explicitly because recycled rows would
						// otherwise keep the icons of the claim bound before.
						viewHolder.flagIcon.Visibility = (manageClaim.followUpIndicator) ? ViewStates.Visible : ViewStates.Gone;
						viewHolder.noteIcon.Visibility = (manageClaim.claimNoteIndicator) ? ViewStates.Visible : ViewStates.Gone;
						viewHolder.markPaidIcon.Visibility = (manageClaim.markPaidIndicator) ? ViewStates.Visible : ViewStates.Gone;
                    }
					else
					{
						viewHolder.flagIcon.Visibility = ViewStates.Gone;
						viewHolder.noteIcon.Visibility = ViewStates.Gone;
						viewHolder.markPaidIcon.Visibility = ViewStates.Gone;
					}
				}
				else
				{
					viewHolder.flagIcon.Visibility = ViewStates.Gone;
					viewHolder.noteIcon.Visibility = ViewStates.Gone;
					viewHolder.markPaidIcon.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// The holder gets the activity so it can load icon drawables against that context.
		/// </summary>
		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			//create view holder to hold reference
			return new ClaimViewHolder(LayoutInflater.From(parent.Context)
									 .Inflate(Resource.Layout.claim_item_layout, parent, false), activity);
		}

		/// <summary>
		/// async void because it is called as a click callback; the results are handled inside the
		/// response callbacks below.
		/// </summary>
		public async void onItemClick(int position)
		{
			// The outer listener runs before the bounds check, so it sees every tap even when no
			// details are fetched.
			claimClickListener.onItemClick(position);
			if (position < 0 || !(claimList?.Count > position))
				return;

			var clickedClaim = claimList[position];
			// Fetches the full claim; the list item only carries summary fields.
			var response = await _claimService.GetClaimDetails(clickedClaim);

			try
            {
				response.OnSuccess((claimDetails) =>
				{
					clickedClaim = claimDetails;
					// The member name is taken from the list entry rather than from the fetched
					// details, so it matches the name shown in the row.
					var memberName = CrossCarrier.Utilities.ClaimsUtilities.getMemberName(claimList[position], memberClaimsDictionary);
					var serializedClaim = JsonConvert.SerializeObject(clickedClaim);
					Intent intent = new Intent(activity, typeof(ClaimDetailsActivity));

					// Tells the details screen which layout to use, since Rx claims are shown
					// differently from medical and dental ones.
					if (clickedClaim.IsRxClaim())
					{
						intent.PutExtra("isRxClaim", true);
					}
					else
					{
						intent.PutExtra("isRxClaim", false);
					}

					// The claim is passed as JSON because an Intent extra can only carry simple
					// values.
					intent.PutExtra("clickedClaim", serializedClaim);
					intent.PutExtra("claimKey", claimDetails.ClaimKey);
					intent.PutExtra("claimType", claimDetails.ClaimType);
					intent.PutExtra("memberName", memberName);
					activity.StartActivity(intent);

				}).OnInvalidSession(() =>
                {
					// An expired session goes to the app-wide handler instead of opening details.
					MainApp.Me.HandleSessionExpired(activity);
				})
				.OnError((ex) => { });
			}
            catch (Exception)
            {

            }
        }
        //adapted view holder to hold our layout
        public class ClaimViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            /// <summary>
            /// Views are looked up once per holder and reused on every bind.
            /// </summary>
            public TextView providerNameTextView { get; private set; }
            public TextView patientNameTextView { get; private set; }
            public TextView dateTextView { get; private set; }
            public TextView claimTypeTextView { get; private set; }
            public TextView claimAmountTextView { get; private set; }
            public ImageView flagIcon { get; private set; }
			public ImageView noteIcon { get; private set; }
			public ImageView markPaidIcon{ get; private set; }

            public Activity activity;
            /// <summary>
            /// Set on each bind by setClickListener; OnClick forwards the tap through it.
            /// </summary>
            OnClaimsItemClickListener clickListener;

            public ClaimViewHolder(View itemView, Activity activity) : base(itemView)
            {
                this.activity = activity;
                // The whole row is clickable, not just a single view inside it.
                itemView.SetOnClickListener(this);

				providerNameTextView = itemView.FindViewById<TextView>(Resource.Id.main_provider_name);
				// Placeholder texts set here are replaced by OnBindViewHolder before the row is
				// shown.
				providerNameTextView.Text = Localization.SharedLocalization.GetString("Claims_Provider");

			    patientNameTextView = itemView.FindViewById<TextView>(Resource.Id.patient_name);
				patientNameTextView.Text = "Alex Example";

				claimTypeTextView = itemView.FindViewById<TextView>(Resource.Id.claim_type);
				claimTypeTextView.Text = Localization.SharedLocalization.GetString("Claims_Type");

                claimAmountTextView = itemView.FindViewById<TextView>(Resource.Id.main_claim_amount);

                dateTextView = itemView.FindViewById<TextView>(Resource.Id.date);

                flagIcon = itemView.FindViewById<ImageView>(Resource.Id.flag);
                noteIcon = itemView.FindViewById<ImageView>(Resource.Id.clipboard);
                markPaidIcon = itemView.FindViewById<ImageView>(Resource.Id.mark_paid);

				// The icons are set as backgrounds; their visibility is chosen per claim during
				// binding.
				flagIcon.Background = Android.Support.V4.Content.ContextCompat.GetDrawable(activity, Resource.Drawable.flag);
				noteIcon.Background = Android.Support.V4.Content.ContextCompat.GetDrawable(activity, Resource.Drawable.clipboard);
				markPaidIcon.Background = Android.Support.V4.Content.ContextCompat.GetDrawable(activity, Resource.Drawable.mark_paid);

				// Localized descriptions let screen readers announce each status icon.
				flagIcon.ContentDescription = Localization.SharedLocalization.GetString("Claims_Flagged");
				noteIcon.ContentDescription = Localization.SharedLocalization.GetString("Claims_Noted");
				markPaidIcon.ContentDescription = Localization.SharedLocalization.GetString("Claims_MarkedAsPaid");
            }

            public void setClickListener(OnClaimsItemClickListener itemClickListener)
            {
                clickListener = itemClickListener;
            }

            public void OnClick(View v)
            {
                // LayoutPosition is the row's place in the current layout, which the adapter
                // checks against claimList before using it.
                clickListener.onItemClick(this.LayoutPosition);
            }
			 
        }
    }
}
