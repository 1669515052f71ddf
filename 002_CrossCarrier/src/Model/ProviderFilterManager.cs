/*
 * Chooses the filter strategy for a provider search and asks it for the filter sections. The
 * strategy comes from a factory resolved from the app container and keyed by user type. The
 * providers, search type and cancellation token given to the constructor are passed to the
 * strategy unchanged.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Threading;
using CrossCarrier.Strategies.ProviderSearch;
using CrossCarrier.Enums;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;
using System.Threading.Tasks;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Model
{
    public class ProviderFilterManager
    {
        private List<ProviderFilterSection> filterSections = new List<ProviderFilterSection>();

        public List<ProviderSearch> providerList = new List<ProviderSearch>();

        public ProviderSearchNode searchType
        {
            get;
            set;
        }

        public CancellationToken cToken
        {
            get;
            set;
        }

        public ProviderFilterManager(List<ProviderSearch> providers, ProviderSearchNode searchType, CancellationToken cToken)
        {
            this.providerList = providers;
            this.searchType = searchType;
            this.cToken = cToken;
        }

       
        /// <summary>
        /// For example, a Global user on a non-international search gets the Standard strategy,
        /// while the same user on InternationalSearch, or any other user type, gets the strategy
        /// for their own type; ToList copies the returned sequence into a list.
        /// </summary>
        public async Task<List<ProviderFilterSection>> GetFilterSections()
        {
            if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.User.UserType == UserType.Global && searchType != ProviderSearchNode.InternationalSearch)
            {
                // Global users outside the international search use the Standard filter strategy
                var strategy = CrossCarrier.App.Resolve<System.Func<UserType, IFilterStrategy>>().Invoke(UserType.Standard);
                // ConfigureAwait(false) lets the rest of the method resume off the caller's
                // synchronization context.
                var filterResults = await strategy.GetFilterSections(searchType, providerList, cToken).ConfigureAwait(false);

                return filterResults.ToList();
            }

            var resolvedStrategy = CrossCarrier.App.Resolve<System.Func<UserType, IFilterStrategy>>().Invoke(CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.User.UserType);
            var results = await resolvedStrategy.GetFilterSections(searchType, providerList, cToken).ConfigureAwait(false);

            return results.ToList();
        }
    }
}
