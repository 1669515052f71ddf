using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IFaxService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyFaxService : IFaxService
    {
        public Task<ServiceResponse<string>> SendFax(CancellationToken cToken, string cardType, string depSeqNo, string faxNumber)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.FAX_URL + "?faxNo=" + Uri.EscapeDataString(faxNumber ?? string.Empty) + "&cardType=" + Uri.EscapeDataString(cardType ?? string.Empty) + "&depSeqNo=" + Uri.EscapeDataString(depSeqNo ?? string.Empty), GatewayRequest.NoBody, cToken, content => content);
        }
    }
}
