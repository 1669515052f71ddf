/*
 * Supplies app configuration from a JSON file embedded in the assembly rather than from a live
 * service. GetConfiguration builds the resource name from FileSelected, reads that embedded file,
 * turns it into a Configuration and returns it as an already completed task, so callers that await
 * it never actually wait.
 */
using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Utilities;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace CrossCarrier.Services.Fakes
{
	/// <summary>
	/// Fake configuration service for C&S
	/// </summary>
	public class FakeConfigurationServiceCAndS : IConfigurationService
	{
		/// <summary>
		/// Persona file name spliced into the resource path; set it through this property or the
		/// second constructor before calling GetConfiguration, because a null value produces the
		/// path CrossCarrier.Model.JSONData.Persona..json.
		/// </summary>
		public string FileSelected { get; set; }

		public FakeConfigurationServiceCAndS()
		{
		}

		public FakeConfigurationServiceCAndS(string fileSelected)
		{
			FileSelected = fileSelected;
		}



		public Task<ServiceResponse<CrossCarrier.Model.Configuration.Configuration>> GetConfiguration()
		{
			var result = Task.FromResult(new ServiceResponse<Configuration>(GetPersonaJson().DeserializeJson<Configuration>()));
			return result;
		}


		public Task<ServiceResponse<string>> GetEncryptedUUID()
		{

			var response = Task.FromResult(new ServiceResponse<string>(""));


			return response;
		}

		private string GetPersonaJson(PersonaType personaType)
		{
			var filename = $"CrossCarrier.Model.JSONData.Persona.{personaType}.json";

			var resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(FakeConfigurationServiceCAndS).GetTypeInfo().Assembly.GetManifestResourceStream(filename)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

		/// <summary>
		/// Gets the persona json.
		/// </summary>
		/// <returns>The persona json.</returns>
		private string GetPersonaJson()
		{
			// Manifest resource names must match exactly, including case, so FileSelected has to
			// be spelled exactly like the embedded file's name.
			var filename = $"CrossCarrier.Model.JSONData.Persona.{FileSelected}.json";

			var resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(FakeConfigurationServiceCAndS).GetTypeInfo().Assembly.GetManifestResourceStream(filename)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			// A resource that does not exist already fails in the StreamReader constructor, so
			// this check only catches an embedded file that exists but has no content.
			if (string.IsNullOrEmpty(resultJson))
			{
				throw new Exception("Cannot find C&S Configuration filename");
			}

			return resultJson;
		}
	}
}
