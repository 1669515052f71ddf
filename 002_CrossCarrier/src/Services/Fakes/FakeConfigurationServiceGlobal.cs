using CrossCarrier.Model;
using System.Reflection;
using System.IO;
using CrossCarrier.Enums;

using CrossCarrier.Model.Configuration;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using CrossCarrier.Utilities;
using Newtonsoft.Json;

namespace CrossCarrier.Services.Fakes
{	/// <summary>
	/// Fake configuration service of the Global Persona
	/// </summary>
	public class FakeConfigurationServiceGlobal : IConfigurationService
	{


		public Task<ServiceResponse<CrossCarrier.Model.Configuration.Configuration>> GetConfiguration()
		{
			var result=Task.FromResult(new ServiceResponse<Configuration>(GetPersonaJson(PersonaType.Global).DeserializeJson<Configuration>()));
			return result;
		}
		public Task<ServiceResponse<string>> GetEncryptedUUID(){
			var response = Task.FromResult(new ServiceResponse<string>(""));

			return response;
		}
		/// <summary>
		/// Gets the persona json.
		/// </summary>
		/// <returns>The persona json.</returns>
		/// <param name="personaType">Persona type.</param>
		private string GetPersonaJson(PersonaType personaType)
		{
			var filename = $"CrossCarrier.Model.JSONData.Persona.{personaType}.json";

			var resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(FakeConfigurationServiceGlobal).GetTypeInfo().Assembly.GetManifestResourceStream(filename)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

	}
}
