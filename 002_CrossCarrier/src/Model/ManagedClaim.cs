/*
 * Loads a managed claim by claim and draft number from an IClaimService and writes the follow-up
 * flag, paid mark, and note back to it. The constructor resolves the service and starts the fetch
 * without waiting, so managedClaimResponse stays null until that fetch finishes. Each fetch or
 * post updates ManagedClaimServiceResponseStatus and raises NewManagedClaimReceived; because of
 * ConfigureAwait(false), the handlers may run off the calling thread. The set methods do nothing
 * and return false while the response is still null.
 */
using System;
using System.Threading.Tasks;
using CrossCarrier.Services;

namespace CrossCarrier.Model
{
    public class ManagedClaim
    {
        public ManagedClaim(string claimNumber, string draftNumber)
        {
            ClaimNumber = claimNumber;
            DraftNumber = draftNumber;
            // The service has to be resolved before the fetch starts, because
            // goGetManagedClaimFromSvc uses it at once.
            claimSvc = App.Resolve<IClaimService>();
            // Not awaited, since the method is async void; the constructor returns while the fetch
            // is pending, and an event raised before any handler is attached reaches no one.
            goGetManagedClaimFromSvc();
        }
        private IClaimService claimSvc;
        public string ClaimNumber { get; set; }
        public string DraftNumber { get; set; }
        public string fstSrvcDt { get; set; }
        public string lstSrvcDt { get; set; }
        public event ManagedClaimEvent NewManagedClaimReceived;
        public ServiceResponseStatus ManagedClaimServiceResponseStatus { get; set; }

        public ManageClaimResponse managedClaimResponse { get; set; }
        private async void goGetManagedClaimFromSvc()
        {
            // If either number is null, nothing is fetched and the event is never raised, so
            // managedClaimResponse stays null and every set method returns false.
            if (ClaimNumber!=null && DraftNumber!=null)
            {
                ServiceResponse<ManageClaimResponse> results = await claimSvc.GetManagedClaim(ClaimNumber, DraftNumber).ConfigureAwait(false);
                // A null result leaves the status as it was.
                if (results != null)
                    ManagedClaimServiceResponseStatus = results.Status;
                if (results != null && results.Status == ServiceResponseStatus.Ok) 
                    managedClaimResponse = results.Data; 
                else
                {
                    // On a failed call the response is set to an empty object only if none exists
                    // yet, so an earlier good response is kept. After the first failure the set
                    // methods therefore stop returning false.
                    if (managedClaimResponse == null)
                        managedClaimResponse = new ManageClaimResponse();
                }


                NewManagedClaimReceived?.Invoke();
            }
        }

        /// <summary>
        /// Returns true once the post completes, whether or not it succeeded; callers read
        /// ManagedClaimServiceResponseStatus to learn the outcome.
        /// </summary>
        public async Task<bool>setFlagged(bool flag)
        {
            if (managedClaimResponse != null)
            {
                managedClaimResponse.FollowUp = flag;
                await postManagedClaim();
                return true;
            };
            return false;  
        }
        public async Task<bool>setPaid(bool flag)
        {
            if (managedClaimResponse != null)
            {
                managedClaimResponse.MarkPaid = flag;
                await postManagedClaim();
                return true;
            };
            return false;
        }
        public  async Task<bool> setNote(string note)
        {
            if (managedClaimResponse != null)
            {
                managedClaimResponse.ClaimNote = note;
                await postManagedClaim();
                return true;
            };
            return false;
        }

        /// <summary>
        /// Posts the whole managedClaimResponse, not just the changed field, then raises the event
        /// whatever the result.
        /// </summary>
        private async Task postManagedClaim()
        {
            ServiceResponse<string> results = await claimSvc.PostManagedClaim(managedClaimResponse).ConfigureAwait(false);
            if (results != null)
                ManagedClaimServiceResponseStatus = results.Status;
            NewManagedClaimReceived?.Invoke();
        }
    }
}
