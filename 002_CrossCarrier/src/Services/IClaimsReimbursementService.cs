/*
 * Reads claim reimbursements and single claim details. A claim is looked up by claim id plus
 * dependent sequence number, by claim key alone, or by claim key plus coverage type. Each call can
 * be cancelled through its token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Model.Claims;

namespace CrossCarrier.Services
{
	public interface IClaimsReimbursementService
	{
		Task<ServiceResponse<List<Reimbursement>>> GetClaimReimbursements(CancellationToken cToken);
		Task<ServiceResponse<Claim>> GetGlobalClaimDetails(CancellationToken cToken, string claimId, string depSeqNo);
        Task<ServiceResponse<Claim>> GetGlobalClaimDetailsWithClaimKey(CancellationToken cToken, string claimKey);
        Task<ServiceResponse<Claim>> GetClaimDetailsWithClaimKeyAndCoverageType(CancellationToken cToken, string claimKey, string coverageType);
	}
}
