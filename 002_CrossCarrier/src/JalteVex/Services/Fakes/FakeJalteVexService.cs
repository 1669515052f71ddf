/*
 * Implements the workbox service interface with no network call. The five-argument CreateWorkBox
 * answers with a fixed workbox id wrapped in a ServiceResponse.
 */
using System;

using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Services;
using System.Net.Http;
using ModernHttpClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CrossCarrier.JalteVex;

namespace CrossCarrier.JalteVex.Services.Fakes
{
    public class FakeJalteVexService : CrossCarrier.Services.IAskMayoService
    {
        public async Task<CrossCarrier.Services.ServiceResponse<string>> CreateWorkBox(CancellationToken cToken, string algoId, string assessmentFor, string age, string gender)
        {
            // Task.FromResult gives a task that has already finished, so the await returns at
            // once. The token, algorithm id, assessment target, age and gender are ignored, and
            // every caller gets the same id.
            var resultResponse = await Task.FromResult (new ServiceResponse<string>("12345"));

            return resultResponse;
        }

        public Task<CrossCarrier.Services.ServiceResponse<string>> CreateWorkBox(CancellationToken cToken, string algoId)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<string>> GetNext(CancellationToken cToken, string workBoxId, string resultResponse)
        {
            throw new NotImplementedException();
        }

        public Task<CrossCarrier.Services.ServiceResponse<string>> GetPrevious(CancellationToken cToken, string workBoxId)
        {
            throw new NotImplementedException();
        }
        public Task<ServiceResponse<CrossCarrier.JalteVex.Model.SymptomsResponseObject>> GetSymptoms(CancellationToken cToken)
        {
            throw new NotImplementedException();
        }
    }
}
