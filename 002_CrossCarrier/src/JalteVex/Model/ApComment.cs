/*
 * Comment text tied to an algorithm and an asset, each stored by both id and name, with author,
 * review type, target role, timestamp and attached media. The constructor sets nothing, so the
 * media list starts null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.JalteVex.Model
{
    public class ApComment : ApBase
    {
        public string text { get; set; }
        public string ap_algorithm_id { get; set; }
        public string ap_algorithm_name { get; set; }
        public string ap_asset_id { get; set; }
        public string ap_asset_name { get; set; }
        public string created_by { get; set; }
        public string review_type { get; set; }
        public string target_role { get; set; }
        public DateTime date { get; set; }
        public List<ApMedium> ap_media { get; set; }


        public ApComment()
        {

        }
    }
}
