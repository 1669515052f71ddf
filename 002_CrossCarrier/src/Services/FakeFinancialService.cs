/*
 * Serves financial account data parsed from an embedded FSA JSON resource. Both account getters
 * read the same resource, deserialize it, store the result on the shared DataHolder instance and
 * return it in an already completed task. The returned object and the cached one are therefore the
 * same instance.
 */
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using CrossCarrier.DataHolder;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
	public class FakeFinancialService : IFinancialService
	{
		public Task<ServiceResponse<FinancialAccountsResponse>> GetAccounts()
		{
			// Reading and parsing happen synchronously before the task is created, so any
			// exception is thrown from the call itself rather than stored in the returned task.
			var acc = JsonConvert.DeserializeObject<FinancialAccountsResponse>(FakeFinancialJson());
			CrossCarrier.DataHolder.DataHolder.Instance.FinancialAccountsResponse = acc;
			return Task.FromResult(new ServiceResponse<FinancialAccountsResponse>(acc));
		}

		public Task<ServiceResponse<FinancialAccountsResponse>> GetAccountsForiOS()
		{
			var acc = JsonConvert.DeserializeObject<FinancialAccountsResponse>(FakeFinancialJson());
			CrossCarrier.DataHolder.DataHolder.Instance.FinancialAccountsResponse = acc;
			return Task.FromResult(new ServiceResponse<FinancialAccountsResponse>(acc));
		}

		private string FakeFinancialJson()
		{
			var result = string.Empty;

			var assembly = typeof(FakeFinancialService).GetTypeInfo().Assembly;
			Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Model.JSONData.FSAResponse.json");
			using (var reader = new StreamReader(stream))
			{
				result = reader.ReadToEnd();
			}

			return result;
		}

		/// <summary>
		/// Reads a separate embedded wage-works JSON resource into a string, the same way as
		/// FakeFinancialJson.
		/// </summary>
		private string FakeWageWorksJson()
		{
			var result = string.Empty;

			var assembly = typeof(FakeFinancialService).GetTypeInfo().Assembly;
			Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.wageWorks.json");
			using (var reader = new StreamReader(stream))
			{
				result = reader.ReadToEnd();
			}

			return result;
		}

	}
}
