/*
 * Fetches member information and returns a Member directly rather than a ServiceResponse.
 */
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IMemberInfoService
    {
        Task<Member> GetMemberInfo();
    }
}
