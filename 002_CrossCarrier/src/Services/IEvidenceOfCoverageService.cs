/*
 * Fetches evidence of coverage data, with no cancellation token.
 */
using CrossCarrier.Model;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IEvidenceOfCoverageService
	{
		Task<ServiceResponse<EvidenceOfCoverage>> GetEvidenceOfCoverage();
	}
}
