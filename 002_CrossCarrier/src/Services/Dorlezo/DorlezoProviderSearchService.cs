/*
 * Searches a remote provider directory for one requested provider category and returns one
 * distance-sorted page of mapped providers. GetProviders expands the category into one or more
 * concrete categories with GetSearchNodes and runs GetSearchResults for each. GetSearchResults
 * checks the location, uses SearchFactory to pick the matching API client call, retries failed
 * calls, and pulls the provider list out with GetProvidersFromResponse. Each call passes the
 * session cookie of the shared configuration user. Errors from the searches come back inside the
 * ServiceResponse rather than as thrown exceptions.
 */
using CrossCarrier.Exceptions;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api;
using CrossCarrier.Services.Dorlezo.Api.Responses;
using CrossCarrier.Services.Dorlezo.Mappers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services.Dorlezo
{
    public class DorlezoProviderSearchService : IProviderSearchService
    {
        private readonly IDorlezoProviderSearchApiClient _searchClient;
        private readonly IDorlezoProviderMapper _providerMapper;

        public DorlezoProviderSearchService(IDorlezoProviderSearchApiClient searchClient, IDorlezoProviderMapper providerMapper)
        {
            _searchClient = searchClient;
            _providerMapper = providerMapper;
        }

        public async Task<ServiceResponse<ProviderSearchResponse>> GetProviders(ProviderSearchNode searchNode, ProviderSearchLocationFilter locationFilter, int startIndex, int limit, ProviderSearchFilter filterObj, CancellationToken cToken)
        {
            // The cast runs before the try block. If the shared user is not a
            // DorlezoConfigurationUser, the InvalidCastException propagates to the caller instead
            // of being wrapped in a response.
            var user = (DorlezoConfigurationUser)Configuration.SharedConfiguration.User;
            try
            {
                // Results from every node are gathered here first, so sorting and paging run over
                // the combined list. For example, with 25 providers, startIndex 20 and limit 10,
                // hasMoreResults is false because 25 > 30 fails, and the page holds the last 5
                // providers after ordering by distance and then last name.
                var providersList = new List<DorlezoProviderSearchResponse.ProviderInfo>();
                // Get all providers belonging to the search node(s)
                foreach (var node in GetSearchNodes(searchNode))
                {
                    // Nodes are searched one after another. A failure in any node ends the whole
                    // search, and results already collected from other nodes are discarded.
                    var siResults = await GetSearchResults(user, node, locationFilter, filterObj).ConfigureAwait(false);
                    providersList.AddRange(siResults);
                }
                // Sort by distance and paginate
                return new ServiceResponse<ProviderSearchResponse>(new ProviderSearchResponse()
                {
                    hasMoreResults = providersList.Count > startIndex + limit,
                    providers = providersList.OrderBy(p => p.Address.Distance).ThenBy(p => p.LastName)
                        .Skip(startIndex).Take(limit)
                        .Select(_providerMapper.MapProvider).ToList(),
                });
            }
            catch (Exception laE)
            {
                // This also catches UnknownLocationException and the errors rethrown by
                // GetSearchResults, so callers always get a ServiceResponse.
                return new ServiceResponse<ProviderSearchResponse>(laE);
            }
        }

        private IEnumerable<ProviderSearchNode> GetSearchNodes(ProviderSearchNode searchNode)
        {
            // Group categories expand into their member categories. For example,
            // Medical_Facilities becomes two searches, Hospital and Places_Clinics.
            switch (searchNode)
            {
                case ProviderSearchNode.Medical_Practitioners:
                    return new [] { ProviderSearchNode.Primary_Care_Physicians, ProviderSearchNode.Dentist, ProviderSearchNode.Specialist };

                case ProviderSearchNode.Medical_Facilities:
                    return new [] { ProviderSearchNode.Hospital, ProviderSearchNode.Places_Clinics };

                case ProviderSearchNode.QuickCare:
                    return new[] { ProviderSearchNode.Convenience_Clinic, ProviderSearchNode.Urgent_Care_Clinic, ProviderSearchNode.EmergencyRoom };

                default:
                    // Any other node is searched as given. If SearchFactory has no case for it, it
                    // fails there with an ArgumentException.
                    return new[] { searchNode };
            }
        }

        private async Task<IEnumerable<DorlezoProviderSearchResponse.ProviderInfo>> GetSearchResults(
            DorlezoConfigurationUser user, ProviderSearchNode searchNode, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj)
        {
            var hasZipCode = !string.IsNullOrEmpty(locationFilter.ZipCode);
            var hasCityAndState = !string.IsNullOrEmpty(locationFilter.City) && !string.IsNullOrEmpty(locationFilter.State);
            // A search needs either a zip code or both city and state. A city without a state
            // counts as no location.
            if (!hasZipCode && !hasCityAndState)
            {
                // We can't search for anything without location info
                throw new UnknownLocationException();
            }

            // Re-try the search a few times before bailing
            var searchFunction = SearchFactory(searchNode);
            DorlezoProviderSearchResponse response = null;
            // The loop counter counts failed attempts, and the loop only ends by break or throw.
            // Counter values 0 to 3 allow at most four calls.
            for (var i = 0; true; i++)
            {
                try
                {
                    response = await searchFunction(user.SessionCookie, locationFilter, filterObj).ConfigureAwait(false);
                    // An exception from the call itself or from this check sends control to the
                    // catch blocks below.
                    response.EnsureSuccessResponse();
                    break;
                }
                catch (InvalidSearchException)
                {
                    // If search parameters are invalid, re-throw the exception so that it is handled by the client
                    throw;
                }
                catch
                {
                    // The fourth failure is rethrown. Earlier failures go straight to the next
                    // attempt with no delay.
                    if (i == 3) // Any other exceptions and after 3 retries, re-throw
                    {
                        throw;
                    }
                }
            }
            // This is reached only after a break, so response holds a successful result.
            return GetProvidersFromResponse(response);
        }

        /// <summary>
        /// Every client method shares one signature, so each concrete category maps to a method
        /// group that GetSearchResults calls the same way.
        /// </summary>
        private Func<CookieCollection, ProviderSearchLocationFilter, ProviderSearchFilter, Task<DorlezoProviderSearchResponse>> SearchFactory(ProviderSearchNode searchNode)
        {
            switch (searchNode)
            {
                case ProviderSearchNode.Hospital:
                    return _searchClient.GetHospitalResults;

                case ProviderSearchNode.Primary_Care_Physicians:
                    return _searchClient.GetPrimaryCarePhysicianResults;

                case ProviderSearchNode.Dentist:
                    return _searchClient.GetDentistResults;

                case ProviderSearchNode.Specialist:
                    return _searchClient.GetSpecialistResults;

                case ProviderSearchNode.Places_Clinics:
                    return _searchClient.GetAncillaryFacilityResults;

                case ProviderSearchNode.Convenience_Clinic:
                    return _searchClient.GetConvenienceCareResults;

                case ProviderSearchNode.Urgent_Care_Clinic:
                    return _searchClient.GetUrgentCareResults;

                case ProviderSearchNode.EmergencyRoom:
                    return _searchClient.GetEmergencyCareResults;

                default:
                    throw new ArgumentException($"ProviderSearchNode '{searchNode}' is not implemented by Dorlezo Provider Search.");
            }
        }

        private IEnumerable<DorlezoProviderSearchResponse.ProviderInfo> GetProvidersFromResponse(DorlezoProviderSearchResponse response)
        {
            // A record count of zero or less yields an empty sequence without reading Providers.
            if (response.Result.Result.RecordCount <= 0)
            {
                return Enumerable.Empty<DorlezoProviderSearchResponse.ProviderInfo>();
            }
            var providerInfo = response.Result.Providers;
            return providerInfo;
        }

        public Task<ServiceResponse<SearchDetailsResponse>> GetProviderDetails(ProviderSearch provider, ProviderSearchNode searchNode, CancellationToken cToken)
        {
            // Provider details are not supported here
            return null;
        }
    }
}
