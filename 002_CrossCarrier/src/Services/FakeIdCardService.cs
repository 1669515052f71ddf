using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// ID cards of the demo member, read from the embedded sample JSON like the other fakes.
    /// </summary>
    public class FakeIdCardService : IIdCardService
    {
        public async Task<ServiceResponse<IdCardRootObject>> GetIdCards(CancellationToken cToken)
        {
            try
            {
                var data = await ReadSample("CrossCarrier.Services.Fakes.JSON.sampleuser01.sampleuser01_GetIdCards.json").ConfigureAwait(false);
                return new ServiceResponse<IdCardRootObject>(JsonConvert.DeserializeObject<IdCardRootObject>(data));
            }
            catch (System.Exception ex)
            {
                return new ServiceResponse<IdCardRootObject>(ex);
            }
        }

        public async Task<ServiceResponse<List<IdCard>>> GetIdCardImages(string dependentSequenceNumber, string cardType, bool familyCard, CancellationToken cToken)
        {
            try
            {
                var data = await ReadSample("CrossCarrier.Services.Fakes.JSON.sampleuser01.sampleuser01_GetIdCardImages.json").ConfigureAwait(false);
                return new ServiceResponse<List<IdCard>>(JsonConvert.DeserializeObject<List<IdCard>>(data));
            }
            catch (System.Exception ex)
            {
                return new ServiceResponse<List<IdCard>>(ex);
            }
        }

        static async Task<string> ReadSample(string resourceName)
        {
            var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
            {
                return await reader.ReadToEndAsync().ConfigureAwait(false);
            }
        }
    }
}
