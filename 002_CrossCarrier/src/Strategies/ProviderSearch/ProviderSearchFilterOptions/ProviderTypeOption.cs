/*
 * Spinner titled "Provider Type" with key "typeCode" that overrides nothing, so its filtering
 * comes entirely from SpinnerFilter.
 */
using System;
using CrossCarrier.Model;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	public class ProviderTypeOption : SpinnerFilter
    {
		public ProviderTypeOption()
			: base("Provider Type", "typeCode", false)
        {
        }
    }
}
