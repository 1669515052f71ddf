/*
 * Builds the header of a provider detail view. The constructor inflates a layout and adds it as
 * this layout's child, and SetNameSection fills it from a SearchDetails object. The provider's
 * search type and the user kind from the shared configuration decide which icon, tier labels,
 * category and freestanding and plan indicators appear. SetNameSection also stores the details and
 * wires the call, directions and blue medal buttons, whose handlers read those stored details, so
 * it has to run before any of them is tapped. Call opens the dialer and directions opens a maps
 * URL through intents started on the stored context.
 */
using System;
using Android.Runtime;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Content.PM;
using CrossCarrier.Exceptions;
using CrossCarrier.Utilities;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using System.Globalization;
using CrossCarrier.Model.Configuration;


namespace CrossCarrier.Droid
{	
	public class ProviderSearchDetailsNameSection : RelativeLayout
	{
		private View parentView;
		private Context context;
		private LinearLayout callLayout;
		private LinearLayout directionsLayout;

        private SearchDetails providerDetails;

        public ProviderSearchDetailsNameSection (Context context) :base(context)
		{
			LayoutInflater vi = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			this.context = context;
			// Inflated without a parent, then attached by AddView below.
			this.parentView = vi.Inflate(Resource.Layout.ProviderSearchDetailsNameSectionLayout, null);
			this.AddView (parentView);
		}

		public void SetNameSection (SearchDetails provider)
		{
            // Kept for the click handlers, which run later and read this field rather than the
            // argument.
            providerDetails = provider;

			var name = parentView.FindViewById<TextView> (Resource.Id.providerName);
			callLayout = parentView.FindViewById<LinearLayout> (Resource.Id.callIconContainer);
			directionsLayout = parentView.FindViewById<LinearLayout> (Resource.Id.directionsIconContainer);
			name.SetTypeface (Typeface.DefaultBold, TypefaceStyle.Bold);
			name.Text = provider.Name.ToTitleCase ();
			name.SetTextColor (Color.White);


			// The button's background becomes the type icon from the first branch that matches; a
			// type matched by none hides the button.
			var pharmacySymbol = parentView.FindViewById<Button> (Resource.Id.providerCategoryButton);
			if (provider.SearchType == ProviderSearchNode.Pharmacy) {
				var symbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_map_pharmacy);
				pharmacySymbol.Background = symbol;
			}
			else if (ProviderSearchUtilities.IsPeopleSearch(provider.SearchType))
            {
				var symbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_map_medicalprofessional);
				pharmacySymbol.Background = symbol;
            }
            else if (ProviderSearchUtilities.IsPlacesSearch(provider.SearchType))
            {
				var symbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_map_medicalfacility);
				pharmacySymbol.Background = symbol;
            }                                                                                            
			else if (provider.SearchType == ProviderSearchNode.FSA_DEPENDENT)
            {
				var symbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_map_medicalprofessional);
				pharmacySymbol.Background = symbol;
            }
            else
            {
				pharmacySymbol.Visibility = ViewStates.Gone;
            }

			// Runs after the chain above, so a vision or dental icon replaces whatever icon was
			// set there. It only sets the background and does not change the button's visibility.
			if (ProviderSearchUtilities.IsVisionSearch(provider.SearchType))
            {
				var symbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_map_eyehealth);
                pharmacySymbol.Background = symbol;
            }
			else if (ProviderSearchUtilities.IsDentalSearch (provider.SearchType)){
				var symbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_map_dental);
                pharmacySymbol.Background = symbol;
            }

            //phone call icon
			var callButton = parentView.FindViewById<Button>(Resource.Id.phoneCallContainer);
			var callIconSymbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_action_phone_bluesecondary);
			callButton.Background = callIconSymbol;
			callButton.Click +=CallIcon_Click;
			parentView.FindViewById<FontTextView>(Resource.Id.phoneCallTextView).SetTextColor(BrandManager.GetPrimaryColor());
			// The call row is hidden when the number is null or empty; the directions row below
			// has no such check.
			callLayout.Visibility = string.IsNullOrEmpty (providerDetails.PhoneNumber) ? ViewStates.Gone : ViewStates.Visible;

            //directions icon
			var dirButton = parentView.FindViewById<Button>(Resource.Id.directionsContainer);
			var directionsIconSymbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_action_directions_bluesecondary);
			dirButton.Background = directionsIconSymbol;
			dirButton.Click +=DirectionsIcon_Click;

			parentView.FindViewById<FontTextView>(Resource.Id.textView2).SetTextColor(BrandManager.GetPrimaryColor());


            // Global users get the preferred label, category and places indicators here. A global
            // user outside international search also falls into the next block, which can set the
            // same views again.
            if (Configuration.SharedConfiguration.IsGlobalUser ())
            {
                var tierOneLabel  = parentView.FindViewById<TextView> (Resource.Id.blueTierOne);
                // Made visible in every case; the text is empty when the provider is not
                // preferred.
                tierOneLabel.Text = provider.Preferred ? Localization.SharedLocalization.GetString("ProviderSearch_Preferred") : "";
                tierOneLabel.Visibility = ViewStates.Visible;
                tierOneLabel.SetTextColor (Color.White);

				if (provider.Category != null)
				{
	                var category = parentView.FindViewById<TextView>(Resource.Id.providerCategoryTextView);
					category.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase (provider.Category);
					category.Visibility = ViewStates.Visible;
					category.SetTextColor(Color.White);

	                // New layout parameters replace the ones from the layout file, putting the
	                // tier label under the category and aligned to its left edge.
	                var tierOneParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
					tierOneParams.AddRule(LayoutRules.Below, category.Id);
					tierOneParams.AddRule(LayoutRules.AlignLeft, category.Id);
	                tierOneLabel.LayoutParameters = tierOneParams;
				}

                if (ProviderSearchUtilities.IsPlacesSearch(provider.SearchType))
                {                                         
                    // Freestanding places show a tag and an indicator button with the freestanding
                    // icon.
                    if (provider.FreeStanding)
                    {
						parentView.FindViewById<TextView>(Resource.Id.standaloneProviderTag).Visibility = ViewStates.Visible;
						var freestandingImage = parentView.FindViewById<Button>(Resource.Id.standaloneProviderIndicator);
						freestandingImage.Visibility = ViewStates.Visible;  

						var symbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_provider_freestanding);
						freestandingImage.Background = symbol;
                    }
                    // Plan indicator places reveal the header, label and image; their content
                    // comes from the layout file.
                    if (provider.PlanIndicator)
                    {
						parentView.FindViewById<LinearLayout>(Resource.Id.planIndicatorHeader).Visibility = ViewStates.Visible;
						parentView.FindViewById<TextView>(Resource.Id.planIndicator).Visibility = ViewStates.Visible;
						parentView.FindViewById<Button>(Resource.Id.planIndicatorImage).Visibility = ViewStates.Visible;  
                    }
                }
            }

			// Example: a standard user passes the first test; a global user passes only when
			// IsInternationalSearch is false; any other user goes on to the IsCandSUser check.
			if (Configuration.SharedConfiguration.IsStandardUser () || (Configuration.SharedConfiguration.IsGlobalUser () && !Configuration.SharedConfiguration.IsInternationalSearch ())) {

				// Pharmacies show two labels: preferred status and network status.
				if (provider.SearchType == ProviderSearchNode.Pharmacy) {

					var tierOneLabel=  parentView.FindViewById<TextView> (Resource.Id.blueTierOne);
					tierOneLabel.Text = provider.Preferred ? Localization.SharedLocalization.GetString("ProviderSearch_Preferred") : "";
					tierOneLabel.Visibility = ViewStates.Visible;
					tierOneLabel.SetTextColor (Color.White);

					var tireTwoLabel= parentView.FindViewById<TextView> (Resource.Id.orangeTierTwo);
					tireTwoLabel.SetTextColor (BrandManager.GetPrimaryColor());
					tireTwoLabel.Visibility = ViewStates.Visible;

					// In-network picks the in-network string, otherwise the out-of-network one;
					// the later SetTextColor to white is the color that stays.
					tireTwoLabel.Text = provider.pharmacyInNetwordInd ? Localization.SharedLocalization.GetString("ProviderSearch_InNetwork") : Localization.SharedLocalization.GetString("Dashboard_CoverageOutOfNetwork");
					tireTwoLabel.SetTextColor (Color.White);
				} 
				else
                {
					var category = parentView.FindViewById<TextView>(Resource.Id.providerCategoryTextView);
					// A null category leaves the view as the layout file has it.
					if (provider.Category != null)
					{
						category.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase (provider.Category);
						category.Visibility = ViewStates.Visible;
						category.SetTextColor(Color.White);
					}

					// Hides the category for this search type even if it was just filled in.
					if (provider.SearchType == ProviderSearchNode.Lawinter_MyPlan)
					{
						category.Visibility = ViewStates.Gone;
					}

					if (ProviderSearchUtilities.IsPlacesSearch(provider.SearchType))
					{
						if (provider.FreeStanding)
						{
							parentView.FindViewById<TextView>(Resource.Id.standaloneProviderTag).Visibility = ViewStates.Visible;
							var freestandingImage = parentView.FindViewById<Button>(Resource.Id.standaloneProviderIndicator);
							freestandingImage.Visibility = ViewStates.Visible;

							var symbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.ic_provider_freestanding);
							freestandingImage.Background = symbol;  
						}
						if (provider.PlanIndicator)
						{
							parentView.FindViewById<LinearLayout>(Resource.Id.planIndicatorHeader).Visibility = ViewStates.Visible;
							parentView.FindViewById<TextView>(Resource.Id.planIndicator).Visibility = ViewStates.Visible;
							parentView.FindViewById<Button>(Resource.Id.planIndicatorImage).Visibility = ViewStates.Visible;  
						}
					}
					if (ProviderSearchUtilities.IsPeopleSearch(provider.SearchType))
					{
						// Only the Blue display type shows the medal; a null designation or any
						// other type leaves the button as laid out.
						if(provider.premiumDesignation!= null)
						{
							if (provider.premiumDesignation.premiumDesignationDisplayType == PremiumDesignationDisplayType.Blue)
							{
								var symbol = XamSvg.SvgFactory.GetDrawable (context.Resources,Resource.Drawable.blue_medal);

								var bluetierOne = parentView.FindViewById<Button>(Resource.Id.bluetierOne);
								bluetierOne.Visibility = ViewStates.Visible;
								bluetierOne.Background = symbol;
								// Tapping the medal shows the stored tier one message in a dialog.
								bluetierOne.Click +=BlueTier1Button_Click;
							}
						}
						// Checked inside the people branch, so the office location shows only for
						// search types that count both as people and as dental or vision.
						if(ProviderSearchUtilities.IsDentalSearch(provider.SearchType) || ProviderSearchUtilities.IsVisionSearch(provider.SearchType))
						{
							var officelocation = parentView.FindViewById<TextView>(Resource.Id.providerOfficeLocation);
							officelocation.Visibility = ViewStates.Visible;
							officelocation.SetTextColor(Color.White);
							officelocation.Text = provider.LocationName;
						}

					}
				}
			} else if (Configuration.SharedConfiguration.IsCandSUser ()) {
				
				var category = parentView.FindViewById<TextView>(Resource.Id.providerCategoryTextView);
				if (provider.Category != null)
				{
					// Title-cased through CultureInfo and then once more through ToTitleCase.
					category.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase (provider.Category).ToTitleCase ();
					category.Visibility = ViewStates.Visible;
					category.SetTextColor(Color.White);
				}

            } 

			// Runs separately from the if/else above, so for a user who also matched there, the
			// category text is written a second time.
			if (Configuration.SharedConfiguration.IsAnyDorlezoUser())
            {
				var category = parentView.FindViewById<TextView>(Resource.Id.providerCategoryTextView);
				if (provider.Category != null)
				{
					category.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase (provider.Category).ToTitleCase ();
					category.Visibility = ViewStates.Visible;
					category.SetTextColor(Color.White);
				}
            }
		}

        /// <summary>
        /// Passed as the OK button's handler; the dialog closes on the button press itself, so
        /// nothing more is needed here.
        /// </summary>
        private void doNothing()
        {
        }

		private void BlueTier1Button_Click(object sender, EventArgs e)
		{
			Tier1MessagePopup(Localization.SharedLocalization.GetString("ProviderSearch_TierOneProvider"), providerDetails.TierOneMessage);
		}

		/// <summary>
		/// Builds a dialog with the given title, message and a single OK button, then shows it on
		/// the stored context.
		/// </summary>
		private void Tier1MessagePopup(string title, string message){

			Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder (context);

			alert.SetTitle (title);
			alert.SetMessage (message);
			alert.SetPositiveButton (Localization.SharedLocalization.GetString("Common_OK"), (senderAlert, args) => {this.doNothing();});
			alert.Create();
			alert.Show();
		}

        private void CallIcon_Click(object sender, EventArgs e)
		{
            // ActionDial only fills the number into the dialer; the user still starts the call.
            Android.Net.Uri uri = Android.Net.Uri.Parse("tel:" + providerDetails.PhoneNumber);
            Intent intent = new Intent(Intent.ActionDial, uri);
            context.StartActivity(intent);
		}

        private void DirectionsIcon_Click(object sender, EventArgs e)
		{
            // The complete address, line breaks included, is appended to the maps query URL, and
            // ActionView lets the app that handles it open it.
            Android.Net.Uri directionsUri = Android.Net.Uri.Parse("http://maps.google.co.in/maps?q=" + providerDetails.Address.GetCompleteAddressWithLineBreak());
            Intent directionsIntent = new Intent(Intent.ActionView, directionsUri);
            context.StartActivity(directionsIntent);
		}
	}
}
