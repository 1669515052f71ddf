/*
 * Answers every find-care proximity query with an already completed task whose ServiceResponse is
 * built from a new NotImplementedException rather than a result list. Nothing is thrown at the
 * call site, so callers must inspect the response to detect the error.
 */
using System;
using System.Threading.Tasks;
using CrossCarrier.Model;
using System.Collections.Generic;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Each of the six methods creates a new exception on every call, so no ServiceResponse
    /// instance is shared between callers.
    /// </summary>
    public class GtwyFindCareGenericService : IFindCareGenericService
    {
        public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredUrgentCareNearLocationAPI(double latitude, double longitude, int searchRadius)
        {
            // This uses the ServiceResponse constructor that takes an exception, not the one that
            // takes data, so the response carries no list at all.
            return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(new NotImplementedException()));
        }

        public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredQuickCareNearLocationAPI(double latitude, double longitude, int searchRadius)
        {
            return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(new NotImplementedException()));
        }
        public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredConvenienceCareNearLocationAPI(double latitude, double longitude, int searchRadius)
        {
            return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(new NotImplementedException()));
        }

        public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredHospitalsNearLocationAPI(double latitude, double longitude, int searchRadius)
        {
            return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(new NotImplementedException()));
        }

        public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredMHSAFNearLocationAPI(double latitude, double longitude, int searchRadius)
        {
            return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(new NotImplementedException()));
        }

        public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredPhysiciansNearLocationAPI(double latitude, double longitude, int searchRadius)
        {
            return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(new NotImplementedException()));
        }
    }
}
