/*
 * Reads topic content by type and country id, and downloads a report as a stream built from a JSON
 * body.
 */
using CrossCarrier.Model;
using System.Threading.Tasks;
using System.IO;

namespace CrossCarrier.Services
{
    public interface IGlobalIntelligenceContentService
    {
        Task<ServiceResponse<GlobalIntelligenceContentEntity>> GetTopics(string type, string countryId);
        Task<ServiceResponse<Stream>> DownloadReport(string type, string jsonBody);
    }
}
