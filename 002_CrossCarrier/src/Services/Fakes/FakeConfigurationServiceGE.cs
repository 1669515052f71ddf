using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Utilities;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace CrossCarrier.Services.Fakes 
{ 
	/// <summary>
	/// Fake configuration service for GE
	/// </summary>
	public class FakeConfigurationServiceGE : IConfigurationService
	{ 
		public Task<ServiceResponse<CrossCarrier.Model.Configuration.Configuration>> GetConfiguration() 
		{ 
			var result=Task.FromResult(new ServiceResponse<Configuration>(GetPersonaJson("eoc").DeserializeJson<Configuration>()));
			return result;
		}

		public Task<ServiceResponse<string>> GetEncryptedUUID() 
		{
			var response = Task.FromResult(new ServiceResponse<string>(""));

			return response;
		}

		/// <summary>
		/// Gets the persona json.
		/// </summary>
		/// <returns>The persona json.</returns>
		/// <param name="filename"></param>
		private string GetPersonaJson(string filename)
		{
			var resultJson = string.Empty;

			filename = $"CrossCarrier.Services.Fakes.JSON.{filename}.json";

			using (var reader = new StreamReader(typeof(FakeConfigurationServiceGE).GetTypeInfo().Assembly.GetManifestResourceStream(filename))) 
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}
	}
}
