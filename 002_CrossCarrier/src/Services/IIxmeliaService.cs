/*
 * Finds clinicians or facilities near a coordinate within a radius. Results use the same
 * GenericFindCare type as the generic find-care searches.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
	public interface IIxmeliaService
	{
		Task<ServiceResponse<List<GenericFindCare>>> GetIxmeliaClinicians(double latitude, double longitude, int searchRadius);
		Task<ServiceResponse<List<GenericFindCare>>> GetIxmeliaFacilities(double latitude, double longitude, int searchRadius);
	}
}
