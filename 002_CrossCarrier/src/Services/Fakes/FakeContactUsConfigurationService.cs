/*
 * Returns contact-us entries for the given ConfigurationMode by reading one of several embedded
 * JSON files after a half-second delay. The mode picks the resource name, and the text is
 * deserialized into a ContactUsConfigurationBase. Its ContactUsObjects list is both stored on the
 * shared DataHolder singleton and returned, so readers of
 * DataHolder.Instance.ContactUsConfigurationList see the list from the most recent call.
 */
namespace CrossCarrier.Services.Fakes
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using CrossCarrier.Enums;
    using CrossCarrier.Model;
    using Newtonsoft.Json;

    /// <summary>
    /// Fake service for retrieving a list of <see cref="ContactUsConfiguration" />.
    /// </summary>
    public class FakeContactUsConfigurationService : IContactUsService
    {
        public async Task<ServiceResponse<List<ContactUsConfiguration>>> GetContactUsConfiguration(ConfigurationMode mode, CancellationToken cToken)
        {
            await Task.Delay(TimeSpan.FromMilliseconds(500));

            var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;
            string resourceName = string.Empty;
            // Global, CAndS and GE each have their own file, and any other mode value falls
            // through to the demo user's file.
            if (mode == ConfigurationMode.Global)
            {
                resourceName = "CrossCarrier.Services.Fakes.JSON.contactUsConfiguration_Global.json";
            }
            else if (mode == ConfigurationMode.CAndS)
            {
                resourceName = "CrossCarrier.Services.Fakes.JSON.contactUsConfiguration_CandS.json";
            }
            else if (mode == ConfigurationMode.GE)
            {
                resourceName = "CrossCarrier.Services.Fakes.JSON.contactUsConfiguration_GE.json";
            }
            else
            {
                resourceName = "CrossCarrier.Services.Fakes.JSON.demouser01_h4m4.demouser01_h4m4_GetContactUsConfiguration.json";
            }

            var stream = assembly.GetManifestResourceStream(resourceName);

            var result = string.Empty;
            using (var sr = new System.IO.StreamReader(stream))
            {
                result = await sr.ReadToEndAsync().ConfigureAwait(false);
            }

            //parse the json file data in object
            ContactUsConfigurationBase contactUsObj = JsonConvert.DeserializeObject<ContactUsConfigurationBase>(result);

            //set  list in datemanger.
            if (contactUsObj != null && contactUsObj.ContactUsObjects != null)
            {
                CrossCarrier.DataHolder.DataHolder.Instance.ContactUsConfigurationList = contactUsObj.ContactUsObjects;
            }

            return new ServiceResponse<List<ContactUsConfiguration>>(contactUsObj.ContactUsObjects);
        }
    }
}
