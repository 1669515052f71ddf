/*
 * Drives a step-by-step assessment by fetching workboxes (ordered lists of asset items) from the
 * gateway service and walking a cursor through them. The caller fills in the user fields and
 * SelectedSymptom, then calls GetNextAssetItem and GetPreviousAssetItem. These move within the
 * current list and ask the service for the next or previous workbox at either end. Each fetch
 * rebuilds ResultManager from the returned workbox; AddAsset feeds it, and its serialized state is
 * sent when moving forward past the last asset. Further helpers load bundled sample JSON resources
 * and render recommendations as a styled HTML page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using CrossCarrier.Services;
using Newtonsoft.Json;

using System.Threading;
using CrossCarrier.Enums;
using Newtonsoft.Json.Converters;
using CrossCarrier.JalteVex.Model;
using CrossCarrier.Localizations;
using JalteVexTemplate = CrossCarrier.JalteVex.AskMayoTemplate;

namespace CrossCarrier.JalteVex
{
    public class JalteVexWorkboxManager
    {
        /// <summary>
        /// Collects answers for the current workbox. It is rebuilt on every fetch and sent as JSON
        /// when the user moves past the last asset; while it is null, forward navigation at the end
        /// of a list does nothing.
        /// </summary>
        JalteVexResultManager ResultManager;
        public AssetItem CurrentAssetItem { get; set; }

        /// <summary>
        /// Workbox whose asset list is being walked; null until the first fetch and again after
        /// clear().
        /// </summary>
        private ApWorkbox currentWorkbox;

        /// <summary>
        /// Zero-based position in currentWorkbox.ap_assetObjects, kept in step with
        /// CurrentAssetItem by both navigation methods.
        /// </summary>
        private int currentAssetIndex;

        /// <summary>
        /// Backing field to store the current list of assets.
        /// </summary>
        private List<AssetItem> _ap_assetObjects = new List<AssetItem>();

        /// <summary>
        /// Both the service and the token source are replaced at the start of every request, so
        /// each call uses its own fresh token.
        /// </summary>
        private IAskMayoService jalteVexService;
        private CancellationTokenSource CTS;

        public JalteVexWorkboxManager()
        {

        }
        /// <summary>
        /// Each user setter creates the user object on first use, so the setters can be called in
        /// any order and after clear().
        /// </summary>
        public void SetUserAge(DateTime dob)
        {

            if (algorithmUser == null)
            {
                algorithmUser = new JalteVexUser();
            }
            algorithmUser.DateOfBirth = dob;
        }
        public void setUserGender(GenderType gender)
        {
            if (algorithmUser == null)
            {
                algorithmUser = new JalteVexUser();
            }

            algorithmUser.Gender = gender;
        }
        public void setUserAssessment(assessmentFor assessment)
        {
            if (algorithmUser == null)
            {
                algorithmUser = new JalteVexUser();
            }
            algorithmUser.assessmentFor = assessment;
        }

        /// <summary>
        /// Resets the workflow so the next GetNextAssetItem creates a new workbox from
        /// SelectedSymptom. SelectedSymptom and CurrentAssetItem are left as they are.
        /// </summary>
        public void clear()
        {
            algorithmUser = null;
            currentWorkbox = null;
            currentAssetIndex = 0;
            ResultManager = null;
        }
        private JalteVexUser algorithmUser;

        public JalteVexUser AlgorithmUser
        {
            get
            {
                return algorithmUser;
            }
        }

        /// <summary>
        /// Must be set before the first GetNextAssetItem call; its ID selects the algorithm for the
        /// new workbox.
        /// </summary>
        public Symptom SelectedSymptom;
        /// <summary>
        /// Returns the asset after the current one. With no workbox it creates one and starts at
        /// index 0; inside a list it advances the index; at the end of the list it sends the
        /// collected results and loads the next workbox. When no branch applies, an empty AssetItem
        /// is returned rather than null.
        /// </summary>
        public async Task<AssetItem> GetNextAssetItem()
        {
            AssetItem nextAssetItem = new AssetItem();

            if (currentWorkbox == null && SelectedSymptom != null)
            {

                if (currentWorkbox == null)
                {
                    currentWorkbox = new ApWorkbox();
                }
                // CreatWorkBox also replaces ResultManager, so answers start fresh for the new
                // workbox.
                var wb = await CreatWorkBox(SelectedSymptom.ID);

                currentWorkbox = wb;

                currentAssetIndex = 0;
                if (currentWorkbox.ap_assetObjects != null && currentWorkbox.ap_assetObjects.Count > currentAssetIndex)
                {
                    nextAssetItem = currentWorkbox.ap_assetObjects[currentAssetIndex];
                }

            }
            else
            {
                // Advances only while a further item exists. For example, with 3 assets at index 1
                // the check is 3 > 2, so index 2 is returned; at index 2 the check 3 > 3 fails and
                // the next workbox is requested.
                if (currentWorkbox?.ap_assetObjects != null && currentWorkbox.ap_assetObjects.Count > currentAssetIndex + 1)
                {
                    currentAssetIndex = currentAssetIndex + 1;
                    if (currentWorkbox.ap_assetObjects != null)
                    {
                        nextAssetItem = currentWorkbox.ap_assetObjects[currentAssetIndex];
                    }

                }
                else if (ResultManager != null)
                {
                    // The whole result manager is serialized as the output JSON that lets the
                    // service decide which workbox comes next.
                    var outputJson = JsonConvert.SerializeObject(ResultManager);
                    var wb = await GetNext(currentWorkbox.id, outputJson);
                    currentWorkbox = wb;

                    currentAssetIndex = 0;
                    if (currentWorkbox?.ap_assetObjects != null && currentWorkbox?.ap_assetObjects.Count > currentAssetIndex)
                    {
                        nextAssetItem = currentWorkbox.ap_assetObjects[currentAssetIndex];
                    }
                    else
                    {
                        // Null signals the end of the path: the service returned no data or an
                        // empty asset list.
                        nextAssetItem = null;
                    }
                }
            }
            CurrentAssetItem = nextAssetItem;
            return nextAssetItem;
        }
        /// <summary>
        /// Steps back within the list. From index 0 it discards all state and loads the previous
        /// workbox, positioned on its last asset, so going back crosses workbox boundaries
        /// seamlessly.
        /// </summary>
        public async Task<AssetItem> GetPreviousAssetItem()
        {
            AssetItem nextAssetItem = new AssetItem();
            if (currentWorkbox?.ap_assetObjects != null && currentWorkbox.ap_assetObjects.Count > 0 && currentAssetIndex != 0)
            {
                currentAssetIndex = currentAssetIndex - 1;
                if (currentWorkbox.ap_assetObjects != null)
                {
                    nextAssetItem = currentWorkbox.ap_assetObjects[currentAssetIndex];
                }

            }
            else
            {
                // The ID is captured before clear() nulls the workbox; an empty string is sent
                // when there is no workbox.
                var workboxId = currentWorkbox?.id ?? "";
                clear();
                var wb = await GetPrevious(workboxId);
                currentWorkbox = wb;
                if (currentWorkbox?.ap_assetObjects != null)
                {
                    // Starts from the final asset. For example, a previous workbox with 4 assets
                    // puts the index at 3.
                    currentAssetIndex = currentWorkbox.ap_assetObjects.Count - 1;
                }
                else
                {
                    currentAssetIndex = 0;
                }
                // An empty list gives index -1, which this guard rejects, so null is returned
                // instead of indexing out of range.
                if (currentWorkbox?.ap_assetObjects != null && currentWorkbox?.ap_assetObjects.Count > currentAssetIndex && currentAssetIndex >= 0)
                {
                    nextAssetItem = currentWorkbox.ap_assetObjects[currentAssetIndex];
                }
                else
                {
                    nextAssetItem = null;
                }
            }
            CurrentAssetItem = nextAssetItem;
            return nextAssetItem;
        }
        /// <summary>
        /// Requests the workbox that follows the current one. The request uses currentWorkbox.id,
        /// so a workbox must already be loaded.
        /// </summary>
        public async Task<ApWorkbox> GetNext(string workboxId, string outputJson)
        {
            ApWorkbox results = new ApWorkbox();

            jalteVexService = new GtwyJalteVexService();
            CTS = new CancellationTokenSource();
            
            var wb = await jalteVexService.GetNext(CTS.Token, currentWorkbox.id, outputJson);

            // No data from the service yields null and leaves ResultManager untouched.
            if (wb.Data != null)
            {
                results = JsonConvert.DeserializeObject<ApWorkbox>(wb.Data, new JsonSerializerSettings
                {
                    Error = (sender, args) =>
                    {
                        // Marking each error handled makes Json.NET skip members it cannot read
                        // instead of throwing, so a partially malformed workbox still loads.
                        args.ErrorContext.Handled = true;

                    }
                });

                ResultManager = new JalteVexResultManager();
                ResultManager.SetupResult(results);
            }
            else
            {
                results = null;
            }
            return results;
        }
        /// <summary>
        /// Same request, parse and reset sequence as GetNext, but it goes backwards from the given
        /// workbox ID.
        /// </summary>
        public async Task<ApWorkbox> GetPrevious(string workboxId)
        {
            ApWorkbox results = new ApWorkbox();

            jalteVexService = new GtwyJalteVexService();
            CTS = new CancellationTokenSource();

            var wb = await jalteVexService.GetPrevious(CTS.Token, workboxId);

            if (wb.Data != null)
            {
                results = JsonConvert.DeserializeObject<ApWorkbox>(wb.Data, new JsonSerializerSettings
                {
                    Error = (sender, args) =>
                    {
                        args.ErrorContext.Handled = true;

                    }
                });
                ResultManager = new JalteVexResultManager();
                ResultManager.SetupResult(results);
            }
            else
            {
                results = null;
            }
            return results;
        }
       
        /// <summary>
        /// Answers are dropped silently when no workbox has been fetched yet, because ResultManager
        /// is null then.
        /// </summary>
        public void AddAsset(object asset)
        {
            if (ResultManager != null && asset != null)
            {
                ResultManager.AddAsset(asset);
            }
        }
        /// <summary>
        /// Starts a new workbox for the algorithm ID. The three trailing service arguments are sent
        /// as empty strings.
        /// </summary>
        public async Task<ApWorkbox> CreatWorkBox(string algoId, string assessmentFor = null, string dobDay = null, string dobMonth = null, string dobYear = null, string gender = null)
        {
            ApWorkbox results = new ApWorkbox();

             jalteVexService = new GtwyJalteVexService();
            CTS = new CancellationTokenSource();
            
            var wb = await jalteVexService.CreateWorkBox(CTS.Token,  algoId, "", "", "");

            if (wb.Data != null)
            {
                var wbString = wb.Data;
                var ErrorSettings = new JsonSerializerSettings();

                ErrorSettings.Error = (sender, args) =>
                {
                    args.ErrorContext.Handled = true;
                };

                results = JsonConvert.DeserializeObject<ApWorkbox>(wbString, ErrorSettings);
            }
            // Unlike GetNext and GetPrevious, ResultManager is rebuilt even when no data came
            // back; it is then set up from the empty ApWorkbox created above.
            ResultManager = new JalteVexResultManager();
            ResultManager.SetupResult(results);
            return results;
        }
        /// <summary>
        /// Wraps the template in a new asset item without any service call; the method completes
        /// synchronously.
        /// </summary>
        public async Task<AssetItem> getAnonymousViewAssetList(JalteVexTemplate template)
        {
            AssetItem anonymousViewAssetList = new AssetItem { Template = template };
            return anonymousViewAssetList;
        }

        public string getWorkboxID()
        {
            return string.Empty;
        }

        /// <summary>
        /// Loads a bundled sample workbox for the requested template, makes it the current workbox
        /// and returns its first asset, flagged as first and/or last in the path.
        /// </summary>
        public async Task<AssetItem> GetTestAsset(JalteVexTemplate requestedType, bool isFirstInPath, bool isLastInPath)
        {
            var filename = string.Empty;
            // Resource names must match the embedded names exactly. Any template not listed falls
            // back to the StandardMCMA sample.
            switch (requestedType)
            {
                case JalteVexTemplate.StandardMCSA:
                    filename = "CrossCarrier.JalteVex.JSONData.StandardMCSA.json";
                    break;
                case JalteVexTemplate.StandardMCMA:
                    filename = "CrossCarrier.JalteVex.JSONData.setStandardQuestion.json";
                    break;
                case JalteVexTemplate.StandardYesNo:
                    filename = "CrossCarrier.JalteVex.JSONData.StandardYesNo.json";
                    break;
                case JalteVexTemplate.Form:
                    filename = "CrossCarrier.JalteVex.JSONData.Form3.json";
                    break;
                case JalteVexTemplate.FormQuestionText:
                    filename = "CrossCarrier.JalteVex.JSONData.FormQuestionText.json";
                    break;
                case JalteVexTemplate.FormQuestionValue:
                    filename = "CrossCarrier.JalteVex.JSONData.FormQuestionValueWeeksDays.json";
                    break;
                case JalteVexTemplate.QuestionText:
                    filename = "CrossCarrier.JalteVex.JSONData.QuestionText.json";
                    break;
                case JalteVexTemplate.QuestionValue:
                    filename = "CrossCarrier.JalteVex.JSONData.QuestionValueFeetInches.json";
                    break;
                case JalteVexTemplate.Recommendation:
                    filename = "CrossCarrier.JalteVex.JSONData.Recommendation.json";
                    break;
                case JalteVexTemplate.Report:
                    filename = "CrossCarrier.JalteVex.JSONData.Report.json";
                    break;
                case JalteVexTemplate.Stop:
                    filename = "CrossCarrier.JalteVex.JSONData.Stop.json";
                    break;
                case JalteVexTemplate.HotSpot:
                    filename = "CrossCarrier.JalteVex.JSONData.HotSpot.json";
                    break;
                default:
                    filename = "CrossCarrier.JalteVex.JSONData.StandardMCMA.json";
                    break;
            }

            var outputJson = string.Empty;

            var testAssembly = typeof(JalteVexManagerAndroid).GetTypeInfo().Assembly;

            // A missing resource gives a null stream, and the StreamReader constructor then
            // throws.
            var stream = testAssembly.GetManifestResourceStream(filename);
            using (var streamReader = new StreamReader(stream))
            {
                outputJson = await streamReader.ReadToEndAsync().ConfigureAwait(false);
            }

            if (currentWorkbox == null)
            {
                currentWorkbox = new ApWorkbox();
            }

            // The parsed workbox replaces any current one, and the asset index is reset below.
            currentWorkbox = JsonConvert.DeserializeObject<ApWorkbox>(outputJson, new JsonSerializerSettings
            {
                Error = (sender, args) =>
                {
                    args.ErrorContext.Handled = true;

                }
            });

            // NOTE: this is done to make sure that there is the same object for all asset list calls, 
            // so that when an asset that contains child contents get's updated, the update applies to the 
            // child asset in the asset list every time.  Otherwise we could have two versions of the child asset, 
            // one in the asset list and one in the child contents, and when the child cell is updated, only the child 
            // contents object would be updated. This way the child contents would contain the API provided asset
            // and the asset list object can be shared for all asset list requests and the API provided asset will 
            // always exist in the asset list and child contents.
            if (currentWorkbox.ap_assetObjects.Count > 0)
            {
                if (_ap_assetObjects == null)
                {
                    _ap_assetObjects = new List<AssetItem>();
                }
                _ap_assetObjects = currentWorkbox.ap_assetObjects;
            }

            CurrentAssetItem = _ap_assetObjects[0];
            currentAssetIndex = 0;

            // The flags are written onto the shared list object, so the same item inside
            // currentWorkbox carries them too.
            CurrentAssetItem.is_first_in_path = isFirstInPath;
            CurrentAssetItem.is_last_in_path = isLastInPath;

            return CurrentAssetItem;
        }

        /// <summary>
        /// Reads the bundled subpoints sample with the same lenient deserialization as the other
        /// loaders.
        /// </summary>
        public async Task<List<ApAssetRecommendationSubpoint>> getSubPoints()
        {
            List<ApAssetRecommendationSubpoint> subpointsResult = new List<ApAssetRecommendationSubpoint>();

            var filename = "CrossCarrier.JalteVex.JSONData.Subpoints.json";
            var outputJson = string.Empty;

            var testAssembly = typeof(JalteVexManagerAndroid).GetTypeInfo().Assembly;

            var stream = testAssembly.GetManifestResourceStream(filename);
            using (var streamReader = new StreamReader(stream))
            {
                
                outputJson = await streamReader.ReadToEndAsync().ConfigureAwait(false);
            }

            var results = JsonConvert.DeserializeObject<List<ApAssetRecommendationSubpoint>>(outputJson, new JsonSerializerSettings
            {
                Error = (sender, args) =>
                {
                    args.ErrorContext.Handled = true;

                }
            });

            
            return results;
        }
        /// <summary>
        /// Builds an HTML page of recommendations. Each one may add an expert heading (h2); its
        /// visible, non-empty subpoints are split into headings (h3) and bullet items (LI). The
        /// localized disclaimer is appended in italics, and the whole body is wrapped in a page
        /// with inline CSS.
        /// </summary>
        public static string getRecommendationsAsHTMLString(List<ApAssetRecommendation> assetRecomedations)
        {
            string result = "";
            string subpointsString = "";
            string itemSubpointsString = "";
            foreach (ApAssetRecommendation rec in assetRecomedations)
            {
                // Both buffers are reset for each recommendation, so subpoints never carry over to
                // the next paragraph.
                itemSubpointsString = "";
                subpointsString = "";
                if (rec?.ap_literacy?.expert?.Length > 0)
                {
                    result = result + "<h2>" + rec?.ap_literacy?.expert + "</h2>";
                }
                foreach (ApAssetRecommendationSubpoint sp in rec.ap_subpoints)
                {
                    // Subpoints that are hidden or have empty base text are left out entirely.
                    if (sp.ap_literacy.@base.Length != 0 && (sp.is_hidden==false))
                    {
                        if (sp.is_heading)
                        {
                            subpointsString = subpointsString + "<h3>" + sp.ap_literacy.@base + "</h3>";
                        }
                        else
                        {
                            itemSubpointsString = itemSubpointsString + "<LI>" + sp.ap_literacy.@base + "</LI>";
                        }
                    }
                }
                // For example, base "B" with heading "H" and item "I" gives
                // "<p>B<br><h3>H</h3><UL><LI>I</LI></UL></p>". With no items but some base text,
                // the paragraph has no line break and an empty list. With neither, the
                // recommendation adds nothing beyond its optional h2.
                if (itemSubpointsString.Length > 0)
                {
                    result = result + "<p>" + rec.ap_literacy.@base + "<br>" + subpointsString + "<UL>" + itemSubpointsString + "</UL></p>";
                }
                else if (rec.ap_literacy.@base.Length > 0)
                {
                    result = result + "<p>" + rec.ap_literacy.@base + subpointsString + "<UL>" + itemSubpointsString + "</UL></p>";
                }

            }

            string disclaimerString = "<i>" + Localization.SharedLocalization.GetString("JalteVex_Disclaimer") + "</i>";

            return @"<html><meta name=""viewport"" content=""width = device - width""><head><style type=""text/css""> body{ font-family: 'FrutigerLTStd-Light'; font-size:17; } h2{ font-family: 'FrutigerLTStd-Bold'; font-size:17; margin: 5px 10px 3px 10px; } h3{ font-family: 'FrutigerLTStd-Bold'; font-size:15; margin: 5px 10px 3px 10px; } UL{ color:#808080; margin-left: 10px; padding: 10px; } LI{ font-family: 'FrutigerLTStd-Light'; font-size:15; color:#808080; margin-bottom: 15px; padding: 8px; } p{ font-family: 'FrutigerLTStd-Light'; color:#808080; } i{ font-family: 'FrutigerLTStd-Light'; font-size:12; color:#808080; margin: 20px 10px 5px 10px; } </style></head><body>" + result + disclaimerString + "</body></html>";
        }
    }
}
