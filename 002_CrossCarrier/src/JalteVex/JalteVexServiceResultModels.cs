/*
 * Result payload types and the manager that collects them for a workbox. Each *ResultAsset class
 * pairs an asset id with an ap_result body and a preset type string. JalteVexResultManager gathers
 * such assets in ap_assets, under the id and algorithm id that SetupResult copies from the
 * workbox. AddAsset keeps at most one asset per runtime type and id. The static validate methods
 * use a question's is_required flag and its answers or measure units to decide whether a question,
 * or a whole form, has been answered.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CrossCarrier.JalteVex
{
    public class JalteVexStandardResultAsset
    {
        public string id { get; set; }
        public JalteVexStandardResult ap_result { get; set; }
        public string type = "question/standard";

    }
    public class JalteVexStandardResult
    {
        public string root_ap_asset_id { get; set; }
        public List<string> response { get; set; }
    }    
    public class JalteVexStandardResultForForm
    {
        public List<string> response { get; set; }
    }    
    public class JalteVexQuestionResultAsset
    {
        public string id { get; set; }
        public JalteVexQuestionResult ap_result { get; set; }
        public string type = "question/value";
    }
    public class JalteVexQuestionResult
    {
        public string root_ap_asset_id { get; set; }
        public string response_measure_unit { get; set; }
        public Dictionary<string, string> response_measure_unit_values { get; set; }
    }
    public class JalteVexQuestionResultForForm
    {
        public string response_measure_unit { get; set; }
        public Dictionary<string, string> response_measure_unit_values { get; set; }
    }
    public class JalteVexFormResultAsset
    {
        public string id { get; set; }
        public JalteVexFormResult ap_result { get; set; }
        public string type = "form";
    }
    public class JalteVexFormResult
    {
        public string root_ap_asset_id { get; set; }
        public Dictionary<String, object> question_results { get; set; }
    }

    public class JalteVexResultManager
    {
        public string id { get; set; }
        public string ap_algorithm_id { get; set; }        
        /// <summary>
        /// Holds result assets of mixed types; it stays null until the first AddAsset call creates
        /// it.
        /// </summary>
        public List<object> ap_assets { get; set; }

        public void SetupResult(CrossCarrier.JalteVex.Model.ApWorkbox currentWorkbox)
        {
            id = currentWorkbox.id;
            ap_algorithm_id = currentWorkbox.ap_algorithm_id;            
        }
        
        /// <summary>
        /// A null asset is ignored. Otherwise any entry of exactly the same runtime type and equal
        /// id is removed, and the new asset is appended, so a replaced asset moves to the end.
        /// Example: adding a new form asset "a" to [standard "a", form "a"] gives [standard "a",
        /// form "a" (new)], because the standard asset differs in type.
        /// </summary>
        public void AddAsset(Object asset)
        {
            if (ap_assets == null)
            {
                ap_assets = new List<Object>();
            }
            if(asset != null){
            
            	foreach (Object item in ap_assets)
                {
                    if (item.GetType() == asset.GetType())
                    {
                        // The id is read by reflection, so every asset added needs a public string
                        // id property; the three result asset classes above have one.
                        string itemid = (string)item.GetType().GetRuntimeProperty("id").GetValue(item, null);
                        string assetid = (string)asset.GetType().GetRuntimeProperty("id").GetValue(asset, null);
                        if (itemid == assetid)
                        {
                            ap_assets.Remove(item);
                            // Leaving right after Remove keeps the foreach from moving on over the
                            // changed list, and it means at most one match is removed.
                            break;
                        }
                    }
                }
            	ap_assets.Add(asset);
            }
                
            
        }
        
        
        /// <summary>
        /// A null question gives false; otherwise the question gets the same check as any base
        /// question.
        /// </summary>
        public static bool validateStandardQuestion(CrossCarrier.JalteVex.Model.ApAssetQuestionStandard question)
        {
            bool result = false;
            
            if(question != null)
            {
                result = validateBaseQuestion(question);
            }
            
            return result;
        }
        
        /// <summary>
        /// True only when every question in ap_questions passes validateBaseQuestion. A null form
        /// gives false, and a form with no questions gives true because 0 equals 0.
        /// </summary>
        public static bool validateForm(CrossCarrier.JalteVex.Model.ApAssetForm form)
        {

            List<bool> results = new List<bool>();
            if (form != null)
            {
                foreach (CrossCarrier.JalteVex.Model.ApAssetQuestionBase question in form.ap_questions)
                {
                    if (validateBaseQuestion(question))
                    {
                        results.Add(true);
                    }
                }
            }
            else
            {
                return false;
            }

            return results.Count == form.ap_questions.Count;
        }

        
        
        /// <summary>
        /// A null question fails and a question that is not required passes. A required question
        /// passes when ap_answers is non-null and at least one answer's value is true.
        /// ap_measure_units is checked only when ap_answers is null, and then any non-null unit
        /// value passes. Example: answers valued null, false, true pass; an empty answer list fails
        /// even if a measure unit has a value.
        /// </summary>
        public static bool validateBaseQuestion(CrossCarrier.JalteVex.Model.ApAssetQuestionBase question)
        {
           bool result = false;

            if (question != null)
            {                
                //check required
                if (question.is_required == false)
                {
                    result = true;
                }
                
                //if required and ap_answers != null, check answers
                if (question.is_required == true && question.ap_answers != null)
                {
                    foreach (CrossCarrier.JalteVex.Model.ApAssetAnswer answer in question.ap_answers)
                    {
                        if (answer.value != null)
                        {
                            if (answer.value == true)
                            {
                                result = true;
                            }
                        }                            

                    }
                }
                else if (question.is_required == true && question.ap_measure_units != null)
                {
                    foreach (var measureunit in question.ap_measure_units)
                    {
                        if (measureunit.value != null)
                        {
                            result = true;
                        }
                    }
                    
                }
            }
            return result;

        }        
        
    }
}
