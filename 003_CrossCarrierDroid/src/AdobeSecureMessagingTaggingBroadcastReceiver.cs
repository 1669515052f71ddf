/*
 * Turns a tag string sent by broadcast into Adobe Mobile Analytics calls. OnReceive reads the tag
 * from an intent extra and tests it against fixed substrings. For each match it calls TrackAction
 * or TrackState with context data built by AdobeAnalyticsHelper. The first four tests are
 * independent, so one tag can fire several calls, while the message-topic tests form one chain
 * that reports at most one topic.
 */
using System;
using Android.Content;
using Android.Util;

namespace CrossCarrier.Droid
{
	[BroadcastReceiver]
	public class AdobeSecureMessagingTaggingBroadcastReceiver : BroadcastReceiver
	{
		#region implemented abstract members of BroadcastReceiver

		/// <summary>
		/// The adobeAnalyticsSecureMessagingTag extra is required: when it is missing, pageName is
		/// null and the first test throws.
		/// </summary>
		public override void OnReceive (Context context, Intent intent)
		{
			var pageName = intent.GetStringExtra ("adobeAnalyticsSecureMessagingTag");


			// Only this test lowercases the tag, so Compose or COMPOSE match here, while every
			// later test is case-sensitive.
			if (pageName.ToLower().Contains("compose")) {

				Com.Adobe.Mobile.Analytics.TrackAction("compose message", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:inbox:compose", "dordedex:health4me:compose message", null));

				Com.Adobe.Mobile.Analytics.TrackState (pageName, AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:compose message"));

			}

			if (pageName.Contains("send")) {
				
				Com.Adobe.Mobile.Analytics.TrackState ("dordedex:health4me:messages:new message:complete", AdobeAnalyticsHelper.CreateActionAnalyticsWithKPI_MessageComplete(true, "dordedex:health4me:messages:new message:complete", true, "dordedex:health4me:messages:new message", 2, "messages:complete", "messages"));
			}


			if (pageName.Contains("inbox:cancel")) {

				Com.Adobe.Mobile.Analytics.TrackAction("Inbox cancel compose", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:inbox:compose:cancel compose", "dordedex:health4me:compose message", ""));

			}

			if (pageName.Contains("Claim:Dependent:Cancel:Button")) {

				Com.Adobe.Mobile.Analytics.TrackAction("Inbox cancel compose", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:inbox:new message:cancel compose", "dordedex:health4me:compose message", ""));
			}


			// Order matters because the tests use Contains. NOT regarding claim or dependent also
			// contains regarding claim, and regarding claim and dependent also contains regarding
			// claim. The more specific phrases are therefore checked first, and the else-if chain
			// stops at the first match.
			if (pageName.Contains ("NOT")) {
				
				Com.Adobe.Mobile.Analytics.TrackAction ("message topic", AdobeAnalyticsHelper.CreateMessageActionAnalytics (true, "health4me:inbox:compose:next", "dordedex:health4me:compose message", "NOT regarding claim or dependent"));

			} else if (pageName.Contains ("regarding claim and dependent")) {
				
				Com.Adobe.Mobile.Analytics.TrackAction ("message topic", AdobeAnalyticsHelper.CreateMessageActionAnalytics (true, "health4me:inbox:compose:next", "dordedex:health4me:compose message", "regarding claim and dependent"));

			} else if (pageName.Contains("regarding claim")) {
				
				Com.Adobe.Mobile.Analytics.TrackAction ("message topic", AdobeAnalyticsHelper.CreateMessageActionAnalytics (true, "health4me:inbox:compose:next", "dordedex:health4me:compose message", "regarding claim"));

			} else if (pageName.Contains ("regarding dependent")) {
				
				Com.Adobe.Mobile.Analytics.TrackAction ("message topic", AdobeAnalyticsHelper.CreateMessageActionAnalytics (true, "health4me:inbox:compose:next", "dordedex:health4me:compose message", "regarding dependent"));
			}

			// Logged for every tag received, whether or not any test matched.
			Log.Debug("Secure Messaging Adobe Tagging Receiver", "Got Tag: " + pageName);
		}

		#endregion
	}
}
