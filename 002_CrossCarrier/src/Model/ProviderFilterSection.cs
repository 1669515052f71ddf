/*
 * One titled group of filter options, with helpers that report whether every option is a checkbox,
 * whether the group holds a single option, and whether all its checkboxes are checked or all
 * unchecked. ProviderSearchFilter uses these results to decide how each section filters.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;

namespace CrossCarrier.Model
{
    public class ProviderFilterSection
    {
        public string title { get; set; }

        public List<BaseProviderFilterOption> filterOptions { get; set; }

        public ProviderFilterSection(string title, List<BaseProviderFilterOption> filterOptions)
        {
            this.title = title;
            this.filterOptions = filterOptions;
        }

        public bool IsAllOptionsCheckBoxes()
        {
            // An empty section counts as all checkboxes, since zero matches equals a count of
            // zero.
            if (filterOptions.Where(arg => arg is CheckboxFilter).ToList().Count == filterOptions.Count)
            {
                return true;
            }
            
            return false;
        }

        public bool ContainsOneOption()
        {
            return filterOptions.Count == 1;
        }
		public bool CheckIfAllOptionsSelected()
		{
			// Sections with zero or one option never count as all selected or all unselected, and
			// any non-checkbox option also makes both checks return false.
			if (filterOptions.Count <= 1) {
				return false;
			}

			foreach (var option in filterOptions) {
				if (!(option is CheckboxFilter)) {
					return false;
				}
				if (!(option as CheckboxFilter).isChecked) {
					return false;
				}
			}
			return true;

		}

		public bool CheckIfAllOptionsUnSelected()
		{
			if (filterOptions.Count <= 1) {
				return false;
			}

			foreach (var option in filterOptions) {
				
				if (!(option is CheckboxFilter)) {
					return false;
				}

				if ((option as CheckboxFilter).isChecked) {
					return false;
				}
			}

			return true;
		}



    }
}
