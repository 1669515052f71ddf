/*
 * Serves canned claim reimbursements from a JSON file embedded in the assembly instead of calling
 * a back end. GetClaimReimbursements waits two seconds, reads the resource into a string and
 * deserializes it as a ReimbursementBase, then returns only its Reimbursements list wrapped in a
 * ServiceResponse.
 */
namespace CrossCarrier.Services.Fakes
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using CrossCarrier.Model;
    using CrossCarrier.Model.Claims;
    using Newtonsoft.Json;

    /// <summary>
    /// Fake service for retrieving list of claim reimbursements.
    /// </summary>
    public class FakeClaimReimbursementService : IClaimsReimbursementService
    {
        public async Task<ServiceResponse<List<Reimbursement>>> GetClaimReimbursements(CancellationToken cToken)
        {
            await Task.Delay(TimeSpan.FromSeconds(2));

            // The resource is looked up in the assembly that holds CrossCarrierData, so the JSON
            // file must be embedded there under exactly the name below.
            var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;

            string resourceName = "CrossCarrier.Services.Fakes.JSON.claimReimbursement.json";

            // If no resource has that name, this returns null and the StreamReader constructor
            // then throws ArgumentNullException.
            var stream = assembly.GetManifestResourceStream(resourceName);

            var result = string.Empty;
            using (var sr = new System.IO.StreamReader(stream))
            {
                result = await sr.ReadToEndAsync().ConfigureAwait(false);
            }

            return new ServiceResponse<List<Reimbursement>>(JsonConvert.DeserializeObject<ReimbursementBase>(result).Reimbursements);
        }

        public Task<ServiceResponse<Claim>> GetGlobalClaimDetails(CancellationToken cToken, string claimId, string depSeqNo)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<Claim>> GetGlobalClaimDetailsWithClaimKey(CancellationToken cToken, string claimKey)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<Claim>> GetClaimDetailsWithClaimKeyAndCoverageType(CancellationToken cToken, string claimKey, string  coverageType)
        {
            throw new NotImplementedException();
        }
    }
}
