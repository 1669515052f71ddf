/*
 * Recommendation outcome with display flags and an urgency header built from three ranks.
 * endpoint_rank decides the header text and which buttons show. On each call getUrgencyHeader
 * loads an embedded JSON list of endpoint urgencies. For ranks 3 to 6 it asks
 * getJalteVexEndpointUrgencyString to follow endpoint rank, endpoint_urgency_rank and
 * endpoint_urgency_timeframe_rank down to a timeframe name. That name is appended to the localized
 * header. All three ranks therefore need to be set before the header is requested.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetRecommendation : ApAssetOutcomeBase
    {
        public bool? is_non_visual { get; set; }
        public ApLiteracy ap_literacy { get; set; }
        public List<ApAssetRecommendationSubpoint> ap_subpoints { get; set; }
        public List<ApAssetBase> ap_recommendations { get; set; }
        public List<ApProvider> ap_providers { get; set; }
        public string title { get; set; }
        public string urgency_type { get; set; }

        public string endpoint_name { get; set; }
        public string endpoint_urgency_name { get; set; }
        public string endpoint_urgency_timeframe_name { get; set; }

        public int? endpoint_rank { get; set; }
        public int? endpoint_urgency_rank { get; set; }
        public int? endpoint_urgency_timeframe_rank { get; set; }

        public string expert_help { get; set; }

        public string HeaderTitle { get; set; }

        /// <summary>
        /// True only for endpoint_rank 3, 4 or 5; a null rank or any other rank gives false.
        /// </summary>
        public bool is_provider_button_shown 
        { 
            get
            {
                if(endpoint_rank != null)
                {
                    
                    if(endpoint_rank == 3
                       || endpoint_rank == 4
                       || endpoint_rank == 5)
                    {
                        return true;
                    }
                }
                
             
                return false;
            } 
        }

        /// <summary>
        /// True for any endpoint_rank above 7, e.g. 8; null and ranks up to 7 give false.
        /// getUrgencyHeader uses the same limit for its nurseline text.
        /// </summary>
        public bool is_nurseline_button_shown
        {
            get
            {
                if(endpoint_rank != null)
                {
                    if(endpoint_rank > 7)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// title starts empty and is_non_visual false; the list fields stay null.
        /// </summary>
        public ApAssetRecommendation()
        {
            type = "recommendation";
            is_non_visual = false;
            title = "";
        }


        /// <summary>
        /// Builds a localized header from endpoint_rank and returns an empty string when the rank
        /// is null or below 1.
        /// </summary>
        public async Task<string> getUrgencyHeader()
        {
            string urgencyHeader = string.Empty;

            JalteVexEndpointUrgencyList EndpointUrgencyList = new JalteVexEndpointUrgencyList();

            string JalteVexEndpointUrgencyFileContents = string.Empty;

            // The resource is looked up in the assembly that holds JalteVexManagerAndroid. The
            // name must match the embedded resource exactly: a missing resource gives a null
            // stream, and the StreamReader constructor then throws.
            var assembly = IntrospectionExtensions.GetTypeInfo(typeof(JalteVexManagerAndroid)).Assembly;
            Stream stream = assembly.GetManifestResourceStream("CrossCarrier.JalteVex.JalteVexEndpointUrgency.json");
            using (StreamReader reader = new StreamReader(stream))
            {
                // ConfigureAwait(false) lets the rest of the method continue without returning to
                // the caller's synchronization context.
                JalteVexEndpointUrgencyFileContents = await reader.ReadToEndAsync().ConfigureAwait(false);
            }

            EndpointUrgencyList.JalteVexEndpointUrgencies = JsonConvert.DeserializeObject<List<JalteVexEndpointUrgency>>(JalteVexEndpointUrgencyFileContents, new JsonSerializerSettings
            {
                Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                {
                    // Every deserialization error is marked handled, so bad values are skipped and
                    // parsing goes on instead of throwing.
                    args.ErrorContext.Handled = true;
                }
            });

            //Handle all the endpoint rank weirdness on recommendation page because it has 3 levels of not so obvious info.
            if (this.endpoint_rank != null)
            {
                // Ranks 1, 2 and 7 get one fixed localized text each. Ranks 3, 4 and 5 share a
                // prefix and 6 has its own, each followed by the timeframe name for that rank.
                // Example: rank 4 with urgency rank 2 and timeframe rank 1 gives the shared prefix
                // plus the name of timeframe 1 under urgency 2 of endpoint 4.
                switch (this.endpoint_rank)
                {
                    case 1:
                        urgencyHeader = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("JalteVex_JalteVexRank1");
                        break;
                    case 2:
                        urgencyHeader = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("JalteVex_JalteVexRank2");
                        break;
                    case 3:
                        urgencyHeader = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("JalteVex_Rank345") + getJalteVexEndpointUrgencyString(EndpointUrgencyList, 3);
                        break;
                    case 4:
                        urgencyHeader = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("JalteVex_Rank345") + getJalteVexEndpointUrgencyString(EndpointUrgencyList, 4);
                        break;
                    case 5:
                        urgencyHeader = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("JalteVex_Rank345") + getJalteVexEndpointUrgencyString(EndpointUrgencyList, 5);
                        break;
                    case 6:
                        urgencyHeader = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("JalteVex_Rank6") + getJalteVexEndpointUrgencyString(EndpointUrgencyList, 6);
                        break;
                    case 7:
                        urgencyHeader = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("JalteVex_Rank7");
                        break;
                    // Ranks below 1 and above 7 land here and keep an empty header unless the
                    // check below applies.
                    default:
                        break;
                }

                // Runs after the switch and covers every rank from 8 up.
                if(this.endpoint_rank > 7)
                {
                    urgencyHeader = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("JalteVex_CallTheNurseline");
                }

            }
            return urgencyHeader;
        }

        /// <summary>
        /// Runs three nested searches. It looks for an endpoint entry whose rank equals the
        /// endpoint_rank parameter, then an urgency in it whose rank equals
        /// this.endpoint_urgency_rank, then a timeframe whose rank equals
        /// this.endpoint_urgency_timeframe_rank. The first full match returns its timeframe name;
        /// if a deeper level fails, the search goes on with later entries. The parameter shadows
        /// the endpoint_rank property, but the two deeper levels use this object's own ranks.
        /// </summary>
        public string getJalteVexEndpointUrgencyString(JalteVexEndpointUrgencyList EndpointUrgencyList, int endpoint_rank)
        {
            if (EndpointUrgencyList != null)
            {
                foreach (JalteVexEndpointUrgency EndpointUrgency in EndpointUrgencyList.JalteVexEndpointUrgencies)
                {
                    // Comparing ToString texts lets a rank of any type match the int, as long as
                    // both print the same, e.g. 4 and "4".
                    if (EndpointUrgency.rank.ToString() == endpoint_rank.ToString())
                    {
                        if (this.endpoint_urgency_rank != null)
                        {
                            foreach (ap_urgencies urgency in EndpointUrgency.ap_urgencies)
                            {
                                if (urgency.rank.ToString() == this.endpoint_urgency_rank.ToString())
                                {
                                    if (this.endpoint_urgency_timeframe_rank != null)
                                    {
                                        foreach (ap_timeframe timeframe in urgency.ap_timeframes)
                                        {
                                            if (timeframe.rank.ToString() == this.endpoint_urgency_timeframe_rank.ToString())
                                            {
                                                return timeframe.name;
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the list is null, either instance rank is null, or no chain of three
            // ranks matches.
            return string.Empty;
        }
    }
}
