/*
 * Runs a step-by-step symptom assessment: fetch the symptom list, create a work box for an
 * algorithm id (optionally with the person's age and gender), then move forward with a result
 * response or back by work box id. Every call can be cancelled through its token.
 */
using CrossCarrier.JalteVex.Model;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
    public interface IAskMayoService
    {
        Task<ServiceResponse<SymptomsResponseObject>> GetSymptoms(CancellationToken cToken);
		Task<ServiceResponse<string>> CreateWorkBox(CancellationToken cToken, string algoId, string assessmentFor, string age, string gender);
        Task<ServiceResponse<string>> CreateWorkBox(CancellationToken cToken, string algoId);
        Task<ServiceResponse<string>> GetNext(CancellationToken cToken, string workBoxId, string resultResponse);
		Task<ServiceResponse<string>> GetPrevious(CancellationToken cToken, string workBoxId);
    }
}
