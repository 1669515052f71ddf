/*
 * Describes one selectable feature with a title, a description, an optional image, and a filter
 * flag, and can hold child features to form a tree. The constructor sets six properties;
 * FeatureType and Features are left for the caller to fill.
 */
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    public class Feature
    {
        public Feature()
        {
        }

        /// <summary>
        /// The optional arguments default to empty strings and false, so those properties are never
        /// null after this constructor runs.
        /// </summary>
        public Feature(string featureCode, string title, string description, string imagename="", bool hasFilter=false, string searchKey="")
        {
            FeatureCode = featureCode;
            Title = title;
            Description = description;
            ImageName = imagename;
            HasFilter = hasFilter;
            SearchKey = searchKey;
        }

        public string Title { get; set; }
        public string Description { get; set; }
        public string ImageName { get; set; }
        public string FeatureType { get; set; }
        public string FeatureCode { get; set; }
        public List<Feature> Features { get; set; }
        public bool HasFilter { get; set; }
        public string SearchKey { get; set; }

        /// <summary>
        /// Hands back the same list object as Features, or null if none was set, so changes made
        /// through the result show up on this feature.
        /// </summary>
        public List<Feature> GetFeatures()
        {
            return Features;
        }
    }
}
