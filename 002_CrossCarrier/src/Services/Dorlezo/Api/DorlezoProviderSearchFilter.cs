/*
 * Holds the criteria for a provider search. A new filter starts with MaxRecords and SearchRadius
 * at 100 and every string criterion null, so callers set only the criteria they need.
 */
namespace CrossCarrier.Services.Dorlezo.Api
{
    public class DorlezoProviderSearchFilter
    {
        public DorlezoProviderSearchFilter()
        {
            MaxRecords = 100;
            SearchRadius = 100;
        }
        public int MaxRecords { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string SearchType { get; set; }
        public string Specialty { get; set; }
        public int SearchRadius { get; set; }
        public string Network { get; set; }
        public string Gender { get; set; }
        public string Type { get; set; }
        public string FacilityPhysicianFirstName { get; set; }
        public string PhysicianLastName { get; set; }
    }
}
