/*
 * Shows recommended links grouped into sections, with a disclaimer, a progress bar, and an error
 * message. OnCreateView wires the views and attaches an adapter that starts empty. Each OnStart
 * reloads from the link service without awaiting it. LoadRecommendedLinks stores the result,
 * switches between the disclaimer and the error text, sorts the links, and rebuilds the adapter's
 * title-to-vendors dictionary. A tap on a vendor row opens its URL in the in-app web view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
	public class RecommendedLinksFragment : Android.App.Fragment
    {
        private RecyclerView recommendedLinksRecyclerView;
        private TextView recommendedLinksDisclaimerTextView;
        private RecommendedLinksAdapter recommendedLinkAdapter;
        private ProgressBar recommendedLinksProgressbar;
        private TextView recommendedLinksLoadingErrorTextView;
        /// <summary>
        /// Starts empty, so the empty check in LoadRecommendedLinks holds even when no callback
        /// replaces the list.
        /// </summary>
        private List<RecommendedLink> recommendedLinks = new List<RecommendedLink>();
        /// <summary>
        /// Resolved when the fragment is constructed.
        /// </summary>
        private IIowaRecommendedLinkService recommenedLinkService = App.Resolve<IIowaRecommendedLinkService>();

	    public override void OnCreate(Bundle savedInstanceState)
	    {
	        base.OnCreate(savedInstanceState);
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:recommended links", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:recommended links"));
	    }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.FragmentRecommendedLinks, container, false);

			recommendedLinksRecyclerView = (RecyclerView)rootView.FindViewById(Resource.Id.recommended_links_recycler_view);
			recommendedLinksDisclaimerTextView = (TextView)rootView.FindViewById(Resource.Id.recommended_links_disclaimer);
            recommendedLinksProgressbar = (ProgressBar)rootView.FindViewById(Resource.Id.recommended_links_progressbar);
            recommendedLinksLoadingErrorTextView = (TextView)rootView.FindViewById(Resource.Id.recommended_links_error_loading_links_text_view);

	        recommendedLinksDisclaimerTextView.Text = Localization.SharedLocalization.GetString("CandS_RecommendedLinkHelp");

            // Starts with no sections; LoadRecommendedLinks supplies real data once it arrives.
            recommendedLinkAdapter = new RecommendedLinksAdapter(new Dictionary<string, List<RecommendedLinkVendor>>());

			recommendedLinksRecyclerView.SetAdapter(recommendedLinkAdapter);
			recommendedLinksRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

            // Fires for vendor rows only, not section headers.
            recommendedLinkAdapter.NonHeaderCellClick += LinkClick;

            recommendedLinksLoadingErrorTextView.Text = Localization.SharedLocalization.GetString("CandS_RecommendedCriticalErrorMessage");
            SetTextColors();
			return rootView;
        }

        private void SetTextColors()
        {
            var fontColorHex = BrandManager.GetFontColor();
            // The disclaimer uses a fixed dark gray rather than the brand font color.
            var fontColor = Android.Graphics.Color.ParseColor("#4d4d4d");
            recommendedLinksDisclaimerTextView.SetTextColor(fontColor);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Not awaited, so OnStart returns at once; the links reload on every start.
            LoadRecommendedLinks();
        }

        private async Task LoadRecommendedLinks()
        {
            recommendedLinksProgressbar.Visibility = ViewStates.Visible;

            var recommendedResponse = await recommenedLinkService.GetLinks();
            // An invalid session leaves recommendedLinks unchanged, so after the hand-off the
            // empty check below still runs on the previous list.
            recommendedResponse.OnSuccess(data =>
            {
                recommendedLinks = data;
                recommendedLinksDisclaimerTextView.Visibility = ViewStates.Visible;
            }).OnInvalidSession(() =>
            {
                MainApp.Me.HandleSessionExpired(Activity);
            }).OnError(ex =>
            {
                recommendedLinks = new List<RecommendedLink>();
                recommendedLinksDisclaimerTextView.Visibility = ViewStates.Gone;
            });

            // The error text and the disclaimer are mutually exclusive: an empty list shows only
            // the error, and any links show only the disclaimer.
            if (recommendedLinks.Count <= 0)
            {
                recommendedLinksLoadingErrorTextView.Visibility = ViewStates.Visible;
                recommendedLinksDisclaimerTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                recommendedLinksLoadingErrorTextView.Visibility = ViewStates.Gone;
                recommendedLinksDisclaimerTextView.Visibility = ViewStates.Visible;
            }

            // Sorts with RecommendedLink's default comparison, which fixes the order the
            // dictionary is filled in.
            recommendedLinks.Sort();

			var list = BuildDictionary(recommendedLinks);
			recommendedLinkAdapter.ListDict = list;
            // Only the change notification is posted to the UI thread; the adapter's data is
            // replaced just before it.
            Activity.RunOnUiThread(() =>
            {
				recommendedLinkAdapter.NotifyDataSetChanged();
				
            });

            recommendedLinksProgressbar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Maps each link's title to its vendor list. A null input gives an empty map. Two links
        /// with the same title make Dictionary.Add throw, so titles must be unique.
        /// </summary>
        private Dictionary<string, List<RecommendedLinkVendor>> BuildDictionary(List<RecommendedLink> links)
        {
            var dict = new Dictionary<string, List<RecommendedLinkVendor>>();

            if (links != null)
            {
                foreach (var link in links)
                {
                    dict.Add(link.Title, link.VendorLinks);
                }
            }

            return dict;
        }

        /// <summary>
        /// Passes the vendor's display name and URL to the web view activity as extras.
        /// </summary>
        void LinkClick(object sender, RecommendedLinkVendor e)
        {
			var intent = new Intent(this.Activity, typeof(BasicWebViewActivity));
            intent.PutExtra("title", e.DisplayName);
			intent.PutExtra("url", e.URL);
			this.Activity.StartActivity(intent);
        }
    }
}
