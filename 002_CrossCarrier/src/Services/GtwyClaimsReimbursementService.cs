/*
 * Fetches claim reimbursement and claim detail records from the gateway API and returns each
 * outcome wrapped in a ServiceResponse. Every method follows the same path: resolve the gateway
 * URL through EnvManager, build a GET request, have APIUtilities secure it, send it on a new
 * HttpClient with a native handler, record the status code in ServicesAnalytics, check for
 * success, then deserialize the body. Failures raised inside each try block, including
 * cancellation and gateway errors, come back as a ServiceResponse holding the exception instead of
 * being thrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Http;
using CrossCarrier.Model;
using CrossCarrier.Model.Claims;
using Newtonsoft.Json;
using CrossCarrier.Utilities;

namespace CrossCarrier.Services
{
    public class GtwyClaimsReimbursementService : IClaimsReimbursementService
    {
        /// <summary>
        /// Returns the full reimbursement list. URL building and request securing run before the
        /// try block, so anything they throw reaches the caller instead of the response wrapper.
        /// </summary>
        public async System.Threading.Tasks.Task<ServiceResponse<List<Reimbursement>>> GetClaimReimbursements(CancellationToken cToken)
        {
            var endpoint = URLConstants.GET_REIMBURSEMENTS;
            endpoint = EnvManager.Instance.GetGatewayUrlForPath(endpoint);

            var client = new HttpClient(new ModernHttpClient.NativeMessageHandler());
            var request = new HttpRequestMessage(HttpMethod.Get, endpoint);

            APIUtilities.CreateSecuredHttpMessage(request);

            try
            {
                var response = await client.SendAsync(request, cToken);

                // Recorded before the success check, so failed status codes are reported too.
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), endpoint));

                await response.EnsureGatewaySuccess();
                var result = await response.Content.ReadAsStringAsync();

                var data = JsonConvert.DeserializeObject<ReimbursementBase>(result, new JsonSerializerSettings { Error = (sender, args) => { } });
                // A null document or a missing Reimbursements list counts as failure. The raw body
                // goes into the exception message, and the catch below turns it into an error
                // response.
                if (data != null && data.Reimbursements != null)
                {
                    var results = new ServiceResponse<List<Reimbursement>>(data.Reimbursements);
                    try {
                        // Sorts with the default comparer. If sorting throws, for example when
                        // elements can't be compared, the exception is ignored and the list keeps
                        // the order it arrived in.
                        results.Data.Sort();
                    } catch(Exception) {}
                    return results;
                }
                else
                    throw new Exception("Unsuccessful Response: " + result);

            }
            catch (Exception e)
            {
                // Cancellation through cToken, transport errors, failed gateway checks and
                // deserialization errors all end here as a failed response.
                return new ServiceResponse<List<Reimbursement>>(e);
            }

        }

        public async System.Threading.Tasks.Task<ServiceResponse<Claim>> GetGlobalClaimDetails(CancellationToken cToken, string claimId, string depSeqNo)
        {
            var client = new HttpClient(new ModernHttpClient.NativeMessageHandler());

            // claimId, depSeqNo and the literal "G" fill the format slots of GET_GLOBALCLAIMDETAIL
            // in that order.
            var endpoint = EnvManager.Instance.GetGatewayUrlForPath(string.Format(URLConstants.GET_GLOBALCLAIMDETAIL, claimId, depSeqNo, "G"));
            var request = new HttpRequestMessage(HttpMethod.Get, endpoint);

            APIUtilities.CreateSecuredHttpMessage(request);

            try
            {
                var response = await client.SendAsync(request, cToken);
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), request.RequestUri.OriginalString));
                // Unlike the reimbursement call, the body is read before EnsureGatewaySuccess.
                // ConfigureAwait(false) lets the rest of the method continue off the caller's
                // context.
                var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                await response.EnsureGatewaySuccess().ConfigureAwait(false);

                var data = StringExtensions.DeserializeJson<List<Claim>>(result);
                // The gateway answers with a list, and only its first claim is returned. An empty
                // or null list becomes an error response with a fixed message.
                if(data!=null && data.Count > 0)
                    return new ServiceResponse<Claim>(data[0]);
                else
                {
                    var e = new Exception("No claims returned, empty data object");
                    return new ServiceResponse<Claim>(e);
                }

            }
            catch (Exception e)
            {
                return new ServiceResponse<Claim>(e);
            }

        }


        /// <summary>
        /// Looks up a claim by its key alone. It follows the flow of GetGlobalClaimDetails, but the
        /// client has a 30-second timeout and the request is created inside the try block.
        /// </summary>
        public async System.Threading.Tasks.Task<ServiceResponse<Claim>> GetGlobalClaimDetailsWithClaimKey(CancellationToken cToken, string claimKey)
        {
            var client = new HttpClient(new ModernHttpClient.NativeMessageHandler());
            // If a send outlasts this limit, HttpClient cancels it, and the catch block returns
            // the resulting exception.
            client.Timeout = TimeSpan.FromSeconds(30);
            // The key is URL-encoded and appended directly, so GET_GLOBALCLAIMDETAILWITHCLAIMKEY
            // must end where the key value belongs.
            string endpointPath = URLConstants.GET_GLOBALCLAIMDETAILWITHCLAIMKEY + System.Net.WebUtility.UrlEncode(claimKey);
            string endpoint = EnvManager.Instance.GetGatewayUrlForPath(endpointPath);

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, endpoint);

                APIUtilities.CreateSecuredHttpMessage(request);
                var response = await client.SendAsync(request, cToken).ConfigureAwait(false);

                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), request.RequestUri.OriginalString));

                var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                await response.EnsureGatewaySuccess().ConfigureAwait(false);
                var data = StringExtensions.DeserializeJson<List<Claim>>(result);
                if (data != null && data.Count > 0)
                    return new ServiceResponse<Claim>(data[0]);
                else
                {
                    var e = new Exception("No claims returned, empty data object");
                    return new ServiceResponse<Claim>(e);
                }

            }
            catch (Exception e)
            {
                return new ServiceResponse<Claim>(e);
            }

        }

        /// <summary>
        /// Works like GetGlobalClaimDetailsWithClaimKey, with the coverage type added as a second
        /// query parameter.
        /// </summary>
        public async System.Threading.Tasks.Task<ServiceResponse<Claim>> GetClaimDetailsWithClaimKeyAndCoverageType(CancellationToken cToken, string claimKey, string coverageType)
        {
            var client = new HttpClient(new ModernHttpClient.NativeMessageHandler());
            client.Timeout = TimeSpan.FromSeconds(30);
            // Only claimKey is encoded. coverageType is appended as given, so callers must pass a
            // value that needs no escaping.
            string endpointPath = URLConstants.GET_GLOBALCLAIMDETAILWITHCLAIMKEY + System.Net.WebUtility.UrlEncode(claimKey) + "&coverageType=" + coverageType;
            string endpoint = EnvManager.Instance.GetGatewayUrlForPath(endpointPath);

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, endpoint);

                APIUtilities.CreateSecuredHttpMessage(request);
                var response = await client.SendAsync(request, cToken).ConfigureAwait(false);

                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), request.RequestUri.OriginalString));

                var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                await response.EnsureGatewaySuccess().ConfigureAwait(false);
                var data = StringExtensions.DeserializeJson<List<Claim>>(result);
                if (data != null && data.Count > 0)
                    return new ServiceResponse<Claim>(data[0]);
                else
                {
                    var e = new Exception("No claims returned, empty data object");
                    return new ServiceResponse<Claim>(e);
                }

            }
            catch (Exception e)
            {
                return new ServiceResponse<Claim>(e);
            }

        }
    }
}
