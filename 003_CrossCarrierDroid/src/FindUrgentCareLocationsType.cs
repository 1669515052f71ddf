using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    // Find-care screens opened from the dashboard: FindCareActivity reads its "screenType" extra as a ProviderSearchNode.
    public enum FindUrgentCareLocationsType
    {
        PharmacySearch = (int)ProviderSearchNode.Pharmacy
    }
}
