/*
 * Searches for care locations near a latitude and longitude within a radius. There is one method
 * per kind of location, and each returns a list of GenericFindCare entries in a service response.
 */
using CrossCarrier.Constants;
using CrossCarrier.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IFindCareGenericService
	{
		/// <summary>
		/// All six searches take the same coordinate and radius parameters.
		/// </summary>
		Task<ServiceResponse<List<GenericFindCare>>> GetFilteredUrgentCareNearLocationAPI(double latitude, double longitude, int searchRadius);
		Task<ServiceResponse<List<GenericFindCare>>> GetFilteredConvenienceCareNearLocationAPI(double latitude, double longitude, int searchRadius);
		Task<ServiceResponse<List<GenericFindCare>>> GetFilteredQuickCareNearLocationAPI(double latitude, double longitude, int searchRadius);
		Task<ServiceResponse<List<GenericFindCare>>> GetFilteredHospitalsNearLocationAPI(double latitude, double longitude, int searchRadius);
		Task<ServiceResponse<List<GenericFindCare>>> GetFilteredPhysiciansNearLocationAPI(double latitude, double longitude, int searchRadius);
		Task<ServiceResponse<List<GenericFindCare>>> GetFilteredMHSAFNearLocationAPI(double latitude, double longitude, int searchRadius);
	}
}
