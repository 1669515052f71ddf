using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.JalteVex.Model;

namespace CrossCarrier.Services
{
	public interface IJalteVexService
	{
		Task<ServiceResponse<string>> CreateWorkBox(CancellationToken cToken, string algoId, string assessmentFor, string age, string gender);
		Task<ServiceResponse<string>> CreateWorkBox(CancellationToken cToken, string algoId);
		Task<ServiceResponse<string>> GetNext(CancellationToken cToken, string workBoxId, string resultResponse);
		Task<ServiceResponse<string>> GetPrevious(CancellationToken cToken, string workBoxId);
		Task<ServiceResponse<SymptomsResponseObject>> GetSymptoms(CancellationToken cToken);
	}
}
