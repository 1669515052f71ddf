/*
 * Supplies protected factory methods that subclasses call to build provider-search filter options.
 * Every method creates new instances on each call, so a caller can change state such as checked
 * flags without touching lists built elsewhere. Most return one option with a fixed label. The
 * gender, vision specialty and dental specialty helpers return lists instead. The specialty and
 * facility type helpers take a title and key that callers can override.
 */
using System.Collections.Generic;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using ProviderSearchFilterOptions = CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;

namespace CrossCarrier.Strategies
{
    /// <summary>
    /// Has no fields, so the helpers share no state and can be called in any order.
    /// </summary>
    public abstract class BaseFilterStrategy
    {
        /// <summary>
        /// Builds a checkbox labelled "Select All" with isLocal set to true after construction; the
        /// other constructor arguments are passed as two empty strings and false.
        /// </summary>
        protected BaseProviderFilterOption GetSelectAllFilter()
        {
            return new ProviderSearchFilterOptions.CheckboxFilter("Select All", "", "", false)
            {
                isLocal = true
            };
        }
        /// <summary>
        /// Returns exactly two gender options, Male first and Female second, so callers that index
        /// the list get them in that order.
        /// </summary>
        protected List<BaseProviderFilterOption> GetGenderFilters()
        {
            return new List<BaseProviderFilterOption>()
            {
                new ProviderSearchFilterOptions.ProviderGenderOption("Male"),
                new ProviderSearchFilterOptions.ProviderGenderOption("Female")
            };
        }
        protected BaseProviderFilterOption GetNameFilter()
        {
            return new ProviderSearchFilterOptions.ProviderNameOption();
        }
        protected BaseProviderFilterOption GetGenderSpinnerFilter()
        {
            return new ProviderSearchFilterOptions.ProviderGenderSpinnerOption();
        }
        protected BaseProviderFilterOption GetLanguageFilter()
        {
            return new ProviderSearchFilterOptions.ProviderLanguageOption();
        }
        protected BaseProviderFilterOption GetAcceptingNewPatientsFilter()
        {
            return new ProviderSearchFilterOptions.ProviderAcceptNewPatientOption("Accepting New Patients");
        }
        protected BaseProviderFilterOption GetHandicapAccessibleFilter()
        {
            return new ProviderSearchFilterOptions.ProviderHandicapAccessibleOption("Handicap Accessible");
        }
        protected BaseProviderFilterOption GetWeekendHoursFilter()
        {
            return new ProviderSearchFilterOptions.ProviderWeekendHoursOption("Weekend Hours");
        }
        protected BaseProviderFilterOption GetAcceptingNewPatientsSpinnerFilter()
        {
            return new ProviderSearchFilterOptions.ProviderAcceptingNewPatientsSpinnerOption();
        }
        protected BaseProviderFilterOption GetProviderTypeFilter()
        {
            return new ProviderSearchFilterOptions.ProviderTypeOption();
        }
        /// <summary>
        /// With no arguments this yields title "Specialty" and key "specialityCode"; callers pass
        /// both values to reuse the same option type under a different label or request key.
        /// </summary>
        protected BaseProviderFilterOption GetSpecialtyFilter(string newTitle = "Specialty", string newKey = "specialityCode")
        {
            return new ProviderSearchFilterOptions.ProviderSpecialtyOption(newTitle, newKey);
        }
        /// <summary>
        /// Returns Ophthalmology and Optometry in that order, both set to checked before they are
        /// returned, so the list starts with every entry selected.
        /// </summary>
        protected List<BaseProviderFilterOption> GetVisionSpecialtyFilter()
        {
            var option1 = new ProviderSearchFilterOptions.ProviderVisionSpecialtyOption("Ophthalmology");
            option1.isChecked = true;

            var option2 = new ProviderSearchFilterOptions.ProviderVisionSpecialtyOption("Optometry");
            option2.isChecked = true;
            return new List<BaseProviderFilterOption>()
            {
                option1,
                option2
            };
        }

        /// <summary>
        /// Builds one dental specialty option per input string, in input order, each marked
        /// checked. An empty list gives an empty result, and a null list throws on the foreach.
        /// </summary>
        protected List<BaseProviderFilterOption> GetDentalSpecialtyFilter(List<string> SpecialtyOptions)
        {
            var options = new List<BaseProviderFilterOption>();
            foreach(var option in SpecialtyOptions)
            {
                var thisOption = new ProviderSearchFilterOptions.ProviderDentalSpecialtyOption(option);
                    thisOption.isChecked = true;
					options.Add(thisOption);
            }
            return options;
		}
        protected BaseProviderFilterOption GetProgramFilter()
        {
            return new ProviderSearchFilterOptions.ProviderProgramOption();
        }
        protected BaseProviderFilterOption GetQualityDoctorFilter()
        {
            return new ProviderSearchFilterOptions.ProviderQualityDoctorOption();
        }
        protected BaseProviderFilterOption GetPCPFilter()
        {
            return new ProviderSearchFilterOptions.ProviderPCPOption();
        }
        protected BaseProviderFilterOption GetGroupFilter()
        {
            return new ProviderSearchFilterOptions.ProviderGroupOption();
        }
        protected BaseProviderFilterOption GetHospitalAffiliationFilter()
        {
            return new ProviderSearchFilterOptions.ProviderHospitalAffiliationOption();
        }
        protected BaseProviderFilterOption GetPreferredFilter()
        {
            return new ProviderSearchFilterOptions.ProviderPreferredOption();
        }
        protected BaseProviderFilterOption GetDistanceFilter()
        {
            return new ProviderSearchFilterOptions.ProviderDistanceOption();
        }
        protected BaseProviderFilterOption GetFacilityNameFilter()
        {
            return new ProviderSearchFilterOptions.ProviderFacilityNameOption();
        }
        /// <summary>
        /// The defaults give title "Facility Type" and key "facilityTypeCode"; as with the
        /// specialty helper, callers can override both.
        /// </summary>
        protected BaseProviderFilterOption GetFacilityTypeFilter(string newTitle = "Facility Type", string newKey = "facilityTypeCode")
        {
            return new ProviderSearchFilterOptions.ProviderFacilityTypeOption(newTitle, newKey);
        }
    }
}
