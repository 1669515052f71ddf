/*
 * Supplies app configuration from one embedded JSON file rather than a network call, and both
 * interface methods return already completed tasks. GetConfiguration reads the file through the
 * parameterless GetPersonaJson and turns it into a Configuration with the DeserializeJson
 * extension. GetEncryptedUUID answers with an empty string.
 */
namespace CrossCarrier.Services.Fakes
{
    using System;
    using System.Reflection;
    using System.Threading.Tasks;
    using CrossCarrier.Enums;
    using CrossCarrier.Model.Configuration;
    using CrossCarrier.Utilities;

    /// <summary>
    /// Fake service for configurations.
    /// </summary>
    public class FakeConfigurationServiceEAndI : IConfigurationService
    {
        public FakeConfigurationServiceEAndI()
        {
        }

        public FakeConfigurationServiceEAndI(string fileSelected)
        {
            FileSelected = fileSelected;
        }

        public string FileSelected { get; set; }

        /// <summary>
        /// Gets all configurations for various app features.
        /// </summary>
        /// <returns>The configuration.</returns>
        public Task<ServiceResponse<Configuration>> GetConfiguration()
        {
            // Because Task.FromResult wraps a value that is computed first, any read or parse
            // exception is thrown synchronously by this call rather than stored in the returned
            // task.
            return Task.FromResult(new ServiceResponse<Configuration>(GetPersonaJson().DeserializeJson<Configuration>()));
        }

        /// <summary>
        /// Get encrypted id for medical info
        /// </summary>
        /// <returns>The encrypted UUID.</returns>
        public Task<ServiceResponse<string>> GetEncryptedUUID()
        {
            return Task.FromResult(new ServiceResponse<string>(string.Empty));
        }

        private string GetPersonaJson(PersonaType personaType)
        {
            string resourcePath = "CrossCarrier.Services.Fakes.JSON.demouser01_h4m4.demouser01_h4m4_GetConfiguration.json";
            var result = string.Empty;

            using (var reader = new System.IO.StreamReader(typeof(FakeConfigurationServiceEAndI).GetTypeInfo().Assembly.GetManifestResourceStream(resourcePath)))
            {
                result = reader.ReadToEnd();
            }

            return result;
        }

        private string GetPersonaJson()
        {
            string resourcePath = "CrossCarrier.Services.Fakes.JSON.demouser01_h4m4.demouser01_h4m4_GetConfiguration.json";
            var result = string.Empty;

            using (var stream = new System.IO.StreamReader(typeof(FakeConfigurationServiceEAndI).GetTypeInfo().Assembly.GetManifestResourceStream(resourcePath)))
            {
                result = stream.ReadToEnd();
            }
            // An empty resource is rejected here; a missing one has already failed, because the
            // StreamReader constructor throws ArgumentNullException when it receives a null
            // stream.
            if (string.IsNullOrEmpty(result))
            {
                throw new Exception("Cannot find E&I Configuration filename");
            }
            return result;
        }
    }
}
