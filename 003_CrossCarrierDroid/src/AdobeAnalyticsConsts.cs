using CrossCarrier.Adobe;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Adobe page names of the symptom search (Ask Mayo) screens: the core's AdobeAnalytics names.
    /// </summary>
    public static class AdobeAnalyticsConsts
    {
        public const string SaSymptomSearchScreenView = AdobeAnalytics.ASK_MAYO_SITE_SELECTION;
        public const string SaSymptomSearchDispositionScreenView = AdobeAnalytics.ASK_MAYO_RECOMENDATION_PAGE;
        public const string SaRecommendationScreenView = AdobeAnalytics.ASK_MAYO_RECOMENDATION_PAGE;
    }
}
