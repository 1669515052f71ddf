/*
 * Fetches the list of recommended links, with no cancellation token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCarrier.Model;
namespace CrossCarrier.Services
{
    public interface IIowaRecommendedLinkService
    {
        Task<ServiceResponse<List<RecommendedLink>>> GetLinks();
    }
}
