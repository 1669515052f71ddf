/*
 * Builds the final recommendation screen for one asset, all in the constructor. It fills the
 * header from the recommendation's title and image, colors the header by rank and shows at most
 * one action button. It then renders the recommendation as HTML in a web view and reports a page
 * view to analytics. The provider button finishes the hosting activity, and the nurse line button
 * hands control back to that activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using XamSvg;
using CrossCarrier.JalteVex;
using CrossCarrier.JalteVex.Model;
using CrossCarrier.Localizations;
using Com.Adobe.Mobile;
using Android.Util;
using Android.Graphics.Drawables;
using SQLite.Net;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// AM template recommendation.
	/// </summary>
	public class AMTemplateFinalRecomendation : Android.Widget.LinearLayout
	{
		Context context;
		Activity activity;
		View parentView;
		AssetItem assetItem;
		JalteVexManagerAndroid amManager;
		RelativeLayout headerLayout;
		FontTextView headerText;
		ImageView headerLogo;
		Android.Webkit.WebView webview;
		Button findProviderButton;
		ImageTextButton nurselineButton;

		/// <summary>
		/// Occurs when enable next button.
		/// </summary>
		public event EventHandler<AskSelnelioEventArgs> EnableNextButton;
		public AMTemplateFinalRecomendation(Activity inContext, AssetItem inAssetItem, JalteVexManagerAndroid inAmManager) : base(inContext)
		{
			this.context = inContext;
			this.activity = inContext;
			this.assetItem = inAssetItem;
			this.amManager = inAmManager;

			//inflate the layout
			var inflater = (LayoutInflater)context.GetSystemService(Activity.LayoutInflaterService);
			// The layout is inflated without a parent, then added to this view as its only child
			// at the end of the constructor.
			parentView = inflater.Inflate(Resource.Layout.am_tmpl_final_recomendation, null);
			headerLayout = parentView.FindViewById<RelativeLayout>(Resource.Id.headerLayout);
			headerText = parentView.FindViewById<FontTextView>(Resource.Id.headerText);
			headerLogo = parentView.FindViewById<ImageView>(Resource.Id.headerLogo);
			webview = parentView.FindViewById<Android.Webkit.WebView>(Resource.Id.webview);
			findProviderButton = parentView.FindViewById<Button>(Resource.Id.findProviderButton);
			nurselineButton = parentView.FindViewById<ImageTextButton>(Resource.Id.nurselineButton);

			//setup
            headerLogo.SetImageDrawable(assetItem.RecommendationImage());

            headerText.TextFormatted = Android.Text.Html.FromHtml(assetItem?.AssetObject_Recommendation?.HeaderTitle);
            // Ranks 1 and 2 get the yellow header; any other rank, including a missing
            // recommendation, falls through to green.
            if (assetItem?.AssetObject_Recommendation?.endpoint_rank == 1 || assetItem?.AssetObject_Recommendation?.endpoint_rank == 2)
			{
				headerLayout.SetBackgroundColor(Android.Graphics.Color.ParseColor(StandardUtils.GetYellowColor()));
			}
			else {
				headerLayout.SetBackgroundColor(Android.Graphics.Color.ParseColor(StandardUtils.GetGreenColor()));
			}

            //find a provider
            if (assetItem?.AssetObject_Recommendation?.is_provider_button_shown == true)
			{
				findProviderButton.Visibility = ViewStates.Visible;
				findProviderButton.Background  = SvgFactory.GetDrawable(this.context.Resources, Resource.Drawable.btn_officelocator);;
				findProviderButton.Click += FindProviderButton_Click;
			}
			//nurseline
			else if (assetItem?.AssetObject_Recommendation?.is_nurseline_button_shown == true)
			{
				nurselineButton.Visibility = ViewStates.Visible;
				nurselineButton.BuildButtonUi(Localization.SharedLocalization.GetString("AskMayo_TalkWithANurse"), Resource.Drawable.icon_nurseline, Android.Graphics.Color.ParseColor(StandardUtils.GetOrangeColor()), Android.Graphics.Color.ParseColor(StandardUtils.GetOrangeColor()), Android.Graphics.Color.White);
				nurselineButton.Click += NurselineButton_Click;
			}

			// The HTML helper takes a list, so the single recommendation is wrapped in a one-item
			// list.
			var recommendations = new List<ApAssetRecommendation>();
			recommendations.AddRange(new ApAssetRecommendation[] {
				this.assetItem.AssetObject_Recommendation
			});

			var html = JalteVexWorkboxManager.getRecommendationsAsHTMLString(recommendations);
			//load
			webview.LoadData(html, "text/html; charset=utf-8", "UTF-8");

			// The page name defaults to the header title. With a selected symptom named Cough and
			// a title Rest, it becomes Cough_Rest.
			var pageName = assetItem?.AssetObject_Recommendation?.HeaderTitle;
			if(amManager?.SelectedSymptom?.Name?.Length > 0) {
				pageName = amManager?.SelectedSymptom?.Name + "_" + assetItem?.AssetObject_Recommendation?.HeaderTitle;
			}

			Com.Adobe.Mobile.Analytics.TrackState(AdobeAnalyticsConsts.SaRecommendationScreenView, AdobeAnalyticsHelper.CreateActionAnalyticsAskMayoPageView(true, AdobeAnalyticsConsts.SaSymptomSearchDispositionScreenView, AdobeAnalyticsConsts.SaSymptomSearchScreenView, true, pageName));

			//add all to parent layout
			this.AddView(parentView);
		}

		void FindProviderButton_Click(object sender, EventArgs e)
		{
			// Finishing the host activity is the whole action; nothing is passed back to it.
			activity.Finish();
		}

		/// <summary>
		/// The host must be an AMActivity; any other activity makes this cast throw
		/// InvalidCastException.
		/// </summary>
		void NurselineButton_Click(object sender, EventArgs e)
        {
            ((AMActivity)activity).NurseLineButtonClicked();
		}
    }
}
