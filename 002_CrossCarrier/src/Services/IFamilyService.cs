/*
 * Fetches family members; the call can be cancelled through the given token.
 */
using System.Threading.Tasks;
using CrossCarrier.Model;
using System.Threading;

namespace CrossCarrier.Services
{
	public interface IFamilyService
	{
		Task<ServiceResponse<FamilyMemberResponse>> GetFamilyMembers (CancellationToken cToken);
	}
}
