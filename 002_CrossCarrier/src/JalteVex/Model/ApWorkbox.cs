/*
 * Holds one workbox: its algorithm and chart ids, progress, status and the raw JSON assets it
 * contains. It turns those assets into typed models or display items. ConvertToAssetObject,
 * GetAssetType and GetAsset map an index in ap_assets to an asset class, falling back to
 * ApAssetBase; the first two choose the class from the asset's "type" string. Reading
 * ap_assetObjects wraps each JObject in an AssetItem when its cache is empty, then passes the
 * cache through OrganizeRecommendationAssetItems. That method orders the items, drops those with a
 * stop object, sets recommendationTitle and flags the last item when a stop was seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Autofac;
using CrossCarrier.Localizations;
using CrossCarrier.Services;
using CrossCarrier.Enums;
using System.Text;
using JalteVexTemplate = CrossCarrier.JalteVex.AskMayoTemplate;

namespace CrossCarrier.JalteVex.Model
{
    public class ApWorkbox : ApBase
    {
        /// <summary>
        /// After the first read this holds the organized list returned by
        /// OrganizeRecommendationAssetItems, not one item per raw asset.
        /// </summary>
        private List<AssetItem> _ap_assetObjects = new List<AssetItem>();  //For displaying data in UI


        public string ap_algorithm_id { get; set; }
        public string ap_chart_id { get; set; }
        public string host { get; set; }
        public int percent_complete { get; set; }
        public ApWorkboxStatusType status { get; set; }
        public string recommendationTitle { get; set; }

        public List<AssetItem> ap_assetObjects
        {
            get {
                // Loads only when raw assets exist and the cache is empty. If organizing leaves
                // the cache empty, the next read loads and organizes again.
                if (ap_assets?.Count > 0 && _ap_assetObjects.Count == 0)
                {
                    LoadAssetItems();
                }

                if (_ap_assetObjects != null)
                {
                    // Runs on every read and replaces the cache with its own output. Items with a
                    // stop object are dropped on the first pass, so on later reads hasStopAsset
                    // can only be set by items whose Template is Stop.
                    _ap_assetObjects = OrganizeRecommendationAssetItems(_ap_assetObjects);
                }
                return _ap_assetObjects; 
            }
        }

        /// <summary>
        /// Indexes passed to ConvertToAssetObject, GetAssetTypeDesc, GetAssetType and GetAsset are
        /// positions in this list; an index outside it throws from the list indexer.
        /// </summary>
        public List<JObject> ap_assets { get; set; }

        /// <summary>
        /// Appends one AssetItem per JObject, in list order. It does not clear the cache first, so
        /// it relies on the getter calling it only when the cache is empty.
        /// </summary>
        private void LoadAssetItems()
        {
            foreach (Newtonsoft.Json.Linq.JObject item in ap_assets)
            {
                _ap_assetObjects.Add(new AssetItem(item));
            }
        }

        public ApWorkbox()
        {
            this.percent_complete = 0;
            this.status = ApWorkboxStatusType.IN_PROGRESS;
        }

        /// <summary>
        /// Deserializes asset i into the class that matches its lowercased type string; for
        /// example, "Question/Text" yields an ApAssetQuestionText. Both "question" and any unlisted
        /// type yield ApAssetBase. An asset with no "type" property gives a null description, and
        /// calling ToLower on it throws.
        /// </summary>
        public object ConvertToAssetObject(int i)
        {
            // Re-parsing the string form produces a new token, so the result is built from a
            // separate parse of the stored JSON.
            Newtonsoft.Json.Linq.JToken jTokenAsset = JObject.Parse(ap_assets[i].ToString());

            switch (GetAssetTypeDesc(i).ToLower())
            {
                case "question":
                    return jTokenAsset.ToObject<ApAssetBase>();

                case "question/standard":
                    return jTokenAsset.ToObject<ApAssetQuestionStandard>();

                case "question/standard_table":
                    return jTokenAsset.ToObject<ApAssetQuestionStandardTable>();

                case "question/text":
                    return jTokenAsset.ToObject<ApAssetQuestionText>();

                case "question/value":
                    return jTokenAsset.ToObject<ApAssetQuestionValue>();

                case "form":
                    return jTokenAsset.ToObject<ApAssetForm>();

                case "message":
                    return jTokenAsset.ToObject<ApAssetMessage>();

                case "recommendation":
                    return jTokenAsset.ToObject<ApAssetRecommendation>();

                case "stop":
                    return jTokenAsset.ToObject<ApAssetStop>();

                default:
                    return jTokenAsset.ToObject<ApAssetBase>();
            }
        }

        /// <summary>
        /// Reads the top-level "type" property of asset i as a string; the result is null when that
        /// property is missing.
        /// </summary>
        public String GetAssetTypeDesc(int i)
        {
            Newtonsoft.Json.Linq.JToken jTokenAsset = JObject.Parse(ap_assets[i].ToString());
            return (string)jTokenAsset.SelectToken("type");
        }

        /// <summary>
        /// Returns the class that ConvertToAssetObject would produce for asset i, without
        /// deserializing the asset. "question" and unknown types break out of the switch and reach
        /// the ApAssetBase return.
        /// </summary>
        public Type GetAssetType(int i)
        {
            switch (GetAssetTypeDesc(i).ToLower())
            {
                case "question":
                    break;

                case "question/standard":
                    return typeof(ApAssetQuestionStandard);

                case "question/standard_table":
                    return typeof(ApAssetQuestionStandardTable);

                case "question/text":
                    return typeof(ApAssetQuestionText);

                case "question/value":
                    return typeof(ApAssetQuestionValue);

                case "form":
                    return typeof(ApAssetForm);

                case "message":
                    return typeof(ApAssetMessage);

                case "recommendation":
                    return typeof(ApAssetRecommendation);

                case "stop":
                    return typeof(ApAssetStop);

                default:
                    break;
            }
            return typeof(ApAssetBase);
        }

        /// <summary>
        /// Ignores the asset's type string and deserializes asset i into T when T is ApAssetBase or
        /// one of the listed subclasses. For any other T it deserializes to ApAssetBase, and the
        /// as-cast yields null unless T is a base of ApAssetBase.
        /// </summary>
        public T GetAsset<T>(int i) where T : class
        {
            // This parsed token is read only by the final fallback branch.
            Newtonsoft.Json.Linq.JToken jTokenAsset = JObject.Parse(ap_assets[i].ToString());
            if (typeof(T) == typeof(ApAssetBase))
                return ap_assets[i].ToObject<ApAssetBase>() as T;
            else if (typeof(T) == typeof(ApAssetQuestionStandard))
                return ap_assets[i].ToObject<ApAssetQuestionStandard>() as T;
            else if (typeof(T) == typeof(ApAssetQuestionStandardTable))
                return ap_assets[i].ToObject<ApAssetQuestionStandardTable>() as T;
            else if (typeof(T) == typeof(ApAssetQuestionText))
                return ap_assets[i].ToObject<ApAssetQuestionText>() as T;
            else if (typeof(T) == typeof(ApAssetQuestionValue))
                return ap_assets[i].ToObject<ApAssetQuestionValue>() as T;
            else if (typeof(T) == typeof(ApAssetForm))
                return ap_assets[i].ToObject<ApAssetForm>() as T;
            else if (typeof(T) == typeof(ApAssetMessage))
                return ap_assets[i].ToObject<ApAssetMessage>() as T;
            else if (typeof(T) == typeof(ApAssetRecommendation))
                return ap_assets[i].ToObject<ApAssetRecommendation>() as T;
            else if (typeof(T) == typeof(ApAssetStop))
                return ap_assets[i].ToObject<ApAssetStop>() as T;

            else return jTokenAsset.ToObject<ApAssetBase>() as T;

        }

        /// <summary>
        /// Builds the display list. Items with neither a stop nor a recommendation object come
        /// first, in their original order, followed by recommendations whose urgency type is
        /// "Endpoint". If any endpoint has rank 1 or 2, only those urgent endpoints follow.
        /// Otherwise the other ranked endpoints follow, and then the unranked ones. Recommendations
        /// of other urgency types and items with a stop object are left out.
        /// </summary>
        public List<AssetItem> OrganizeRecommendationAssetItems(List<AssetItem> originalAssets)
        {
            List<AssetItem> newList1 = new List<AssetItem>();  //Non urgent, ranked endpoint assets
            List<AssetItem> newList2 = new List<AssetItem>();  //Unranked endpoint assets
            List<AssetItem> newList3 = new List<AssetItem>();  //Urgent, endpoint assets
            List<AssetItem> newList4 = new List<AssetItem>();  //Others
            // Set when any item has a stop object or uses the Stop template; the last returned
            // item is flagged only in that case.
            bool hasStopAsset = false;


            foreach (AssetItem item in originalAssets)
            {
                if (item.AssetObject_Recommendation != null)
                {
                    // Matching is case-insensitive because of ToLower, and a null sub_type makes
                    // ToLower throw. Each alert or instruction overwrites the title, so the last
                    // one in the list decides it.
                    var rec_subtype = item.AssetObject_Recommendation.sub_type.ToLower();
                    if(rec_subtype == "alert" || rec_subtype == "instruction")
                    {
                        // This one recommendation id takes the localized
                        // "JalteVex_CallTheNurseline" string instead of its own base-literacy
                        // text.
                        if (item.AssetObject_Recommendation.id == "4b7c4b5b-f564-4ad6-a446-86f324ab507f")
                        {
                            recommendationTitle = Localizations.Localization.SharedLocalization.GetString("JalteVex_CallTheNurseline");
                        }
                        else
                        {
                            // ap_literacy must be non-null here, or reading @base throws.
                            recommendationTitle = item.AssetObject_Recommendation.ap_literacy.@base;
                        }
                    }
                }
                // Checked for every item before grouping, so a stop still counts even though no
                // item with a stop object reaches the output.
                if (item.AssetObject_Stop != null || item.Template == JalteVexTemplate.Stop)
                {
                    hasStopAsset = true;
                }
                // Rank 1 or 2 endpoints form the urgent group. A repeated recommendation id is
                // skipped, so only the first item for each id is kept.
                if (item.AssetObject_Recommendation != null && item.AssetObject_Recommendation.urgency_type == "Endpoint" && (item.AssetObject_Recommendation.endpoint_rank == 1 || item.AssetObject_Recommendation.endpoint_rank == 2))
                {
                    if (newList3.FindIndex(x => x.AssetObject_Recommendation.id == item.AssetObject_Recommendation.id) < 0)
                        newList3.Add(item);
                    else
                        continue;
                }
                else if (item.AssetObject_Recommendation != null && item.AssetObject_Recommendation.urgency_type == "Endpoint" && item.AssetObject_Recommendation.endpoint_rank != null)
                {
                    // Every other non-null rank goes to the ranked group, again keeping only the
                    // first item for each recommendation id.
                    if (newList1.FindIndex(x => x.AssetObject_Recommendation.id == item.AssetObject_Recommendation.id) < 0)
                        newList1.Add(item);
                    else
                        continue;
                }
                else if (item.AssetObject_Recommendation != null && item.AssetObject_Recommendation.urgency_type == "Endpoint" && item.AssetObject_Recommendation.endpoint_rank == null)
                {
                    // Unranked endpoints are not deduplicated, so repeated ids all appear when
                    // this group is used.
                    newList2.Add(item);
                }
                else if (item.AssetObject_Stop == null && item.AssetObject_Recommendation == null)
                {
                    newList4.Add(item);
                }
            }
            
            // Enumerable.OrderBy is stable, so items that tie on timeframe rank, urgency rank and
            // endpoint rank keep their arrival order.
            newList1 = newList1.OrderBy(x => x.AssetObject_Recommendation.endpoint_urgency_timeframe_rank).ThenBy(x => x.AssetObject_Recommendation.endpoint_urgency_rank).ThenBy(x => x.AssetObject_Recommendation.endpoint_rank).ToList();
            
            // Example: with others [A], endpoints ranked 3 and 1, and one unranked endpoint, the
            // result is A and then the rank 1 endpoint. With ranks 3 and 4 instead, the result is
            // A, the two ranked endpoints sorted by timeframe rank first, and then the unranked
            // one.
            if (newList3.Count > 0)
            {
                newList3 = newList3.OrderBy(x => x.AssetObject_Recommendation.endpoint_urgency_timeframe_rank).ThenBy(x => x.AssetObject_Recommendation.endpoint_urgency_rank).ThenBy(x => x.AssetObject_Recommendation.endpoint_rank).ToList();
                // When urgent endpoints exist, ranked and unranked endpoints are left out of the
                // result entirely.
                newList4.AddRange(newList3);
            }
            else
            {
                newList4.AddRange(newList1); //sorted by urgency
                // Unranked endpoints come after every ranked one.
                if (newList2.Count > 0)
                {
                    newList4.AddRange(newList2);
                }
            }

            // Every recommendation in the result gets the same header title, or an empty string if
            // none was found. recommendationTitle is not reset per call, so a title found on an
            // earlier call stays when this call finds none.
            foreach(var item in newList4)
            {
                if(item.AssetObject_Recommendation != null) 
                    item.AssetObject_Recommendation.HeaderTitle = recommendationTitle ?? "";
            }
            // Example: others [A, B] followed by urgent [R], with a stop seen, flags R; without a
            // stop, no item is flagged.
            if (newList4.Count > 0 & hasStopAsset)
            newList4.Last().is_last_in_path = true;
            return newList4;
        }

    }
}
