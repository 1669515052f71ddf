/*
 * Builds the key/value payloads handed to the Adobe Mobile analytics SDK. CreateAnalyticDictionary
 * assembles a shared base: fixed app identifiers, the SDK version, the page name, and either a
 * logged-in user profile read from the shared Configuration or a logged-out marker. Every other
 * method starts from that base, adds its own event, KPI, search or site-section keys, and returns
 * the dictionary to its caller. Nothing is sent from here. Values go in with Dictionary.Add, so
 * any added key must differ from the base keys, or the call throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using Android.App;
using CrossCarrier.Model.Configuration;
using Java.Lang;

namespace CrossCarrier.Droid
{
    public static class AdobeAnalyticsHelper
    {

        /// <summary>
        /// The logged-in branch follows SharedPreferencesUtil.IsUserLoggedIn(Application.Context),
        /// read at call time. String, int and bool values become Java.Lang.Object through Xamarin's
        /// implicit conversions.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateAnalyticDictionary(bool isUserLoggedIn, string pageName)
        {
            // The configuration is fetched up front but read only in the logged-in branch.
            Configuration config = Model.Configuration.Configuration.SharedConfiguration;
            Dictionary<string, Java.Lang.Object> dictionary = new Dictionary<string, Java.Lang.Object>();
            dictionary.Add("pd.content.businessUnit", "dordedex");
            dictionary.Add("pd.content.appName", "health4me");
            dictionary.Add("pd.content.appType", "android");
            // Read from the Adobe Config class on every call, so it reflects the SDK actually
            // linked into the app.
            dictionary.Add("pd.content.sdkVersion", Com.Adobe.Mobile.Config.Version);
            dictionary.Add("pd.content.language", "en");
            dictionary.Add("pd.content.pageName", pageName);
            if (SharedPreferencesUtil.IsUserLoggedIn(Application.Context))
            {
                dictionary.Add("pd.user.loginStatus", "loggedin");
                // If any profile lookup below throws, for example because no user is loaded, the
                // exception is swallowed. Keys added before the failure stay, later ones are
                // missing, and the dictionary still returns marked "loggedin".
                try
                {
                    dictionary.Add("pd.user.userType", "consumer");
                    dictionary.Add("pd.content.user.groupNumber", config.GetGroupNumber());
                    dictionary.Add("pd.content.user.gender", config.GetGender());
                    // Only the year of the date of birth is sent, as an int.
                    dictionary.Add("pd.content.user.yearOfBirth", config.User.DateOfBirth.Year);
                    dictionary.Add("pd.content.user.planState", config.GetSitusState());
                    // IsGEUser wins: such users are reported as "GE" whatever GetUserTypeAsString
                    // would return.
                    string type = config.IsGEUser() ? "GE" : config.GetUserTypeAsString();
                    dictionary.Add("pd.content.businessSegment", type);
                    dictionary.Add("pd.content.user.visitorId", Com.Adobe.Mobile.Visitor.MarketingCloudId);
                    // A fixed literal, separate from the sdkVersion value taken from the SDK
                    // itself.
                    dictionary.Add("pd.content.adobeVersion", "4.4.2");
                }
                catch (System.Exception) { }
            }
            else
            {
                // Logged-out payloads carry just these two user keys and no profile data.
                dictionary.Add("pd.user.loginStatus", "not loggedin");
                dictionary.Add("pd.user.loggedin", "false");
            }
            return dictionary;
        }



        public static Dictionary<string, Java.Lang.Object> TrackStateWithSiteSectionOnly(bool isUserLoggedIn, string pageName, string siteSection)
        {
            var dic = AdobeAnalyticsHelper.CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dic.Add("pd.content.siteSectionL1", siteSection);
            return dic;
        }


        /// <summary>
        /// Bool state is written as the text "TRUE" or "FALSE". This differs from the complete
        /// variant only in using the kpi.start key instead of kpi.complete.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> TrackStateWithStartEvent(bool isUserLoggedIn, string pageName, string siteSection, bool state, string actionName, int type, string eventName)
        {
            var dic = AdobeAnalyticsHelper.CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dic.Add("pd.content.siteSectionL1", siteSection);
            dic.Add("pd.content.kpi.start", state ? "TRUE" : "FALSE");
            dic.Add("pd.content.kpi.name", actionName);
            dic.Add("pd.content.kpi.type", type);
            dic.Add("pd.content.kpi.eventName", eventName);
            return dic;
        }


        /// <summary>
        /// Mirrors TrackStateWithStartEvent, but the flag goes under pd.content.kpi.complete.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> TrackStateWithCompleteEvent(bool isUserLoggedIn, string pageName, string siteSection, bool state, string actionName, int type, string eventName)
        {
            var dic = AdobeAnalyticsHelper.CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dic.Add("pd.content.siteSectionL1", siteSection);
            dic.Add("pd.content.kpi.complete", state ? "TRUE" : "FALSE");
            dic.Add("pd.content.kpi.name", actionName);
            dic.Add("pd.content.kpi.type", type);
            dic.Add("pd.content.kpi.eventName", eventName);
            return dic;
        }


        public static Dictionary<string, Java.Lang.Object> TrackStateWithIDCardsCount(bool isUserLoggedIn, string pageName, int idCardCount)
        {
            var dic = AdobeAnalyticsHelper.CreateAnalyticDictionary(isUserLoggedIn, pageName);
            // The key is used exactly as written, spaces included, and the count goes in as an
            // int.
            dic.Add("pd.content.id cards count", idCardCount);
            return dic;
        }

        public static Dictionary<string, Java.Lang.Object> TrackErrorStateWithIDCardst(bool isUserLoggedIn, string pageName, string errorMessage)
        {
            var dic = AdobeAnalyticsHelper.CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dic.Add("pd.content.errorMessage", errorMessage);
            return dic;
        }


        /// <summary>
        /// Each level is checked separately, so L2 can be sent without L1. A null level is skipped,
        /// but an empty string is still added.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> TrackStateWithSiteSectionsOnly(bool isUserLoggedIn, string pageName, string siteSectionL1, string siteSectionL2, string siteSectionL3)
        {
            var dic = AdobeAnalyticsHelper.CreateAnalyticDictionary(isUserLoggedIn, pageName);
            if (siteSectionL1 != null)
            {
                dic.Add("pd.content.siteSectionL1", siteSectionL1);
            }

            if (siteSectionL2 != null)
            {
                dic.Add("pd.content.siteSectionL2", siteSectionL2);
            }

            if (siteSectionL3 != null)
            {
                dic.Add("pd.content.siteSectionL3", siteSectionL3);
            }

            return dic;
        }


        /// <summary>
        /// An empty or null actionValue leaves linkName as the bare link. Otherwise the two are
        /// joined with a colon, e.g. "menu" and "claims" give "menu:claims".
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateActionAnalytics(bool isUserLoggedIn, string actionLink, string pageName, string actionValue = "")
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            if (string.IsNullOrEmpty(actionValue))
            {
                dictionary.Add("pd.actions.linkName", actionLink);
            }
            else
            {
                dictionary.Add("pd.actions.linkName", $"{actionLink}:{actionValue}");
            }
            return dictionary;
        }

        /// <summary>
        /// Uses the same colon-joining rule as CreateActionAnalytics, but stores the result under
        /// pd.message.topic.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateMessageActionAnalytics(bool isUserLoggedIn, string actionLink, string pageName , string messageTopic = "")
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            if (string.IsNullOrEmpty(messageTopic))
            {
                dictionary.Add("pd.message.topic", actionLink);
            }
            else
            {
                dictionary.Add("pd.message.topic", $"{actionLink}:{messageTopic}");
            }
            return dictionary;
        }


        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsWithEvent(bool isUserLoggedIn, string actionLink, string pageName, string eventAction, string actionValue = "")
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            if (string.IsNullOrEmpty(actionValue))
            {
                dictionary.Add("pd.actions.linkName", actionLink);
            }
            else
            {
                dictionary.Add("pd.actions.linkName", $"{actionLink}:{actionValue}");
            }
            // Unlike the other keys, "event" has no "pd." prefix.
            dictionary.Add("event", eventAction);

            return dictionary;
        }

        /// <summary>
        /// "name" and "pd.actions.linkName" always carry the same value. eventName gets the raw
        /// actionValue, so it is "" when the default is used. Example: actionLink "refill",
        /// actionValue "start", state true gives linkName and name "refill:start", start "TRUE",
        /// eventName "start".
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsWithStartEvent(bool isUserLoggedIn, string actionLink, string pageName, int type = 0, bool state = false, string actionValue = "")
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            if (string.IsNullOrEmpty(actionValue))
            {
                dictionary.Add("pd.actions.linkName", actionLink);
                dictionary.Add("name", actionLink);
            }
            else
            {
                dictionary.Add("pd.actions.linkName", $"{actionLink}:{actionValue}");
                dictionary.Add("name", $"{actionLink}:{actionValue}");
            }
            dictionary.Add("start", state ? "TRUE" : "FALSE");
            dictionary.Add("type", type);
            dictionary.Add("eventName", actionValue);

            return dictionary;
        }

        /// <summary>
        /// linkName always ends in ":complete" and name is the bare actionLink. eventName is
        /// "{actionValue}:complete", so the default empty actionValue yields just ":complete".
        /// Example: "refill", "submit" gives linkName "refill:complete" and eventName
        /// "submit:complete".
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsWithCompleteEvent(bool isUserLoggedIn, string actionLink, string pageName, bool state, string actionValue = "")
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dictionary.Add("pd.actions.linkName", $"{actionLink}:complete");
            dictionary.Add("complete", state ? "TRUE" : "FALSE");
            dictionary.Add("name", actionLink);

            dictionary.Add("eventName", $"{actionValue}:complete");
            return dictionary;
        }

        /// <summary>
        /// The key itself varies. With eventactionValue "share" and eventstate true, the entry is
        /// "pd.actions.event.share" = "TRUE". With an empty value, it is "pd.actions.event" =
        /// "TRUE". bool.ToString gives "True"/"False", and ToUpper turns that into "TRUE"/"FALSE".
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsWithEventActionName(bool isUserLoggedIn, string actionLink, string pageName, bool eventstate, string eventactionValue = "")
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            if (!string.IsNullOrEmpty(eventactionValue))
            {
                dictionary.Add(
                    $"pd.actions.event.{eventactionValue}",
                    eventstate.ToString().ToUpper());
            }
            else
            {
                dictionary.Add($"pd.actions.event", eventstate.ToString().ToUpper());
            }
            dictionary.Add("pd.actions.linkName", actionLink);
            return dictionary;
        }

        /// <summary>
        /// kpiComplete goes through ToString().ToUpper(), which gives the same "TRUE"/"FALSE" text
        /// the ternaries produce elsewhere. kpiType stays an int.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsWithKPI(bool isUserLoggedIn, string pageName, bool kpiComplete, string kipName, int kpiType, string kpiEventName)
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dictionary.Add("pd.content.kpi.complete", kpiComplete.ToString().ToUpper());
            dictionary.Add("pd.content.kpi.name", kipName);
            dictionary.Add("pd.content.kpi.type", kpiType);
            dictionary.Add("pd.content.kpi.eventName", kpiEventName);
            return dictionary;
        }

        /// <summary>
        /// Every argument is added without checks. nurseLineEvent is stored as a boolean object,
        /// not as "TRUE"/"FALSE" text.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsForAskMayoAction(bool isUserLoggedIn, string pageName, string actionLink, string siteSection, string searchTerm, string searchType, string option, string eventName, bool nurseLineEvent)
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dictionary.Add("pd.actions.linkName", actionLink);
            dictionary.Add("pd.content.siteSectionL1", siteSection);
            dictionary.Add("pd.actions.search.term", searchTerm);
            dictionary.Add("pd.actions.search.type", searchType);
            dictionary.Add("pd.actions.search.options", option);
            dictionary.Add("pd.actions.event", eventName);
            dictionary.Add("pd.actions.event.nurseLineClick", nurseLineEvent);
            return dictionary;
        }

        /// <summary>
        /// Gives the same KPI keys as CreateActionAnalyticsWithKPI, plus the level-one site
        /// section.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsWithKPI_MessageComplete(bool isUserLoggedIn, string pageName, bool kpiComplete, string kipName, int kpiType, string kpiEventName, string siteSection)
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dictionary.Add("pd.content.siteSectionL1", siteSection);
            dictionary.Add("pd.content.kpi.complete", kpiComplete.ToString().ToUpper());

            dictionary.Add("pd.content.kpi.name", kipName);
            dictionary.Add("pd.content.kpi.type", kpiType);
            dictionary.Add("pd.content.kpi.eventName", kpiEventName);
            return dictionary;
        }

        /// <summary>
        /// Produces the same keys as TrackStateWithSiteSectionOnly.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsWithKPI_ReadMessage(bool isUserLoggedIn, string pageName, string siteSection)
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dictionary.Add("pd.content.siteSectionL1", siteSection);
            return dictionary;
        }

        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsAskMayoPageView(bool isUserLoggedIn, string pageName, string siteSection, bool disposition ,string dispositionType)
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dictionary.Add("pd.content.siteSectionL1", siteSection);
            // disposition is stored as a boolean object, while dispositionType stays a string.
            dictionary.Add("pd.content.event.disposition", disposition);
            dictionary.Add("pd.content.dispositionType", dispositionType);
            return dictionary;
        }

        public static Dictionary<string, Java.Lang.Object> CreateActionAnalyticsProviderSearchResults(bool isUserLoggedIn, string pageName, string searchL1, string searchL2, string searchL3 , string latitute, string longitude, string radius, string zipcode, string providerCity , string providerState , string errorCode , string errorType, string isError , string resultsCount , string providerEvent, string searchText)
        {
            // Joined in a fixed order: latitude, longitude, radius, city, state, then zipcode
            // last, even though zipcode is passed before city. A null part becomes empty text,
            // e.g. a null radius gives "radius:,".
            string searchApi = "latitude:" + latitute + ",logitude:" + longitude + ",radius:" + radius + ",city:" + providerCity + ",state:" + providerState + ",zipcode:" + zipcode;
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            // Unlike TrackStateWithSiteSectionsOnly, both null and empty levels are left out here.
            if(searchL1 != null && searchL1 != "")
            {
                dictionary.Add("pd.content.providerSearchL1", searchL1);
            }
            if (searchL2 != null && searchL2 != "")
            {
                dictionary.Add("pd.content.providerSearchL2", searchL2);
            }
            if (searchL3 != null && searchL3 != "")
            {
                dictionary.Add("pd.content.providerSearchL3", searchL3);
            }
            dictionary.Add("pd.actions.search.apicall", searchApi);
            // The count and the three error fields are added as the caller passed them, with no
            // checks.
            dictionary.Add("pd.action.search.resultCount", resultsCount);
            dictionary.Add("isError", isError);
            dictionary.Add("errorCode", errorCode);
            dictionary.Add("errorType", errorType);
            dictionary.Add("pd.actions.event", providerEvent);
            // A fixed search type is used for every call to this method.
            dictionary.Add("pd.actions.search.type", "health4me provider search");
            return dictionary;
        }

        /// <summary>
        /// Adds a card name and an event type to the base payload.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateIdCardActionAnalytics(bool isUserLoggedIn, string pageName, string cardName, string eventType)
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dictionary.Add("pd.actions.cardName", cardName);
            dictionary.Add("pd.actions.event", eventType);
            return dictionary;
        }

        /// <summary>
        /// Adds the viewed claim type and an event type to the base payload.
        /// </summary>
        public static Dictionary<string, Java.Lang.Object> CreateClaimsActionAnalytics(bool isUserLoggedIn, string pageName, string claimType, string eventType)
        {
            Dictionary<string, Java.Lang.Object> dictionary = CreateAnalyticDictionary(isUserLoggedIn, pageName);
            dictionary.Add("pd.actions.viewClaimType", claimType);
            dictionary.Add("pd.actions.event", eventType);
            return dictionary;
        }
    }
}
