/*
 * Asset that describes an algorithm: text, keywords, three folder levels, chart name and author
 * data. The constructor only sets type to "algorithm", so the strings stay null and updated_on
 * stays DateTime.MinValue until assigned.
 */
using System;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetAlgorithm : ApAssetBase
    {
        public ApLiteracy ap_literacy { get; set; }
        public string description { get; set; }
        public string keywords { get; set; }
        public string author_comment { get; set; }
        public string folder_1 { get; set; }
        public string folder_2 { get; set; }
        public string folder_3 { get; set; }
        public string chart_name { get; set; }
        public string created_by { get; set; }
        public DateTime updated_on { get; set; }

        public ApAssetAlgorithm()
        {
            type = "algorithm";
        }
    }
}
