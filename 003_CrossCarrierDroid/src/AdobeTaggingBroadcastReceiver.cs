/*
 * Turns a broadcast carrying analytics tag extras into one Adobe Analytics state call. It reads
 * three string extras and picks the context dictionary by which one is set. A link tag wins over a
 * site-section tag, and with neither set only the page tag is sent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
    [BroadcastReceiver]
    public class AdobeTaggingBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            var tagString = intent.GetStringExtra("adobeAnalyticsTag");
            var tagLinkString = intent.GetStringExtra("adobeAnalyticsLinkTag");
            var tagSiteSectionString = intent.GetStringExtra("adobeAnalyticsSiteSectionTag");
            // tagString is the state name in every branch, whichever extra chose the dictionary.
            if (!string.IsNullOrEmpty(tagLinkString))
            {
                Analytics.TrackState(tagString, AdobeAnalyticsHelper.CreateActionAnalytics(false, tagLinkString, tagString, ""));
            }
            else if (!string.IsNullOrEmpty(tagSiteSectionString))
            {
                Analytics.TrackState(tagString, AdobeAnalyticsHelper.TrackStateWithSiteSectionOnly(false, tagString, tagSiteSectionString));
            }
            else
            {
                Analytics.TrackState(tagString, AdobeAnalyticsHelper.CreateAnalyticDictionary(false, tagString));
            }
        }
    }
}
