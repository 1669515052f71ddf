/*
 * Lists treatments for care cost estimates, authenticated by a session cookie string.
 */
using CrossCarrier.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IEstimateCareCostService
	{
		Task<ServiceResponse<List<ECC_Treatments>>> GetTreatments(string sessionCookie);
	}
}
