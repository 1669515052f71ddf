/*
 * Calls the gateway to get a single order's detail, get the order history and post a new order.
 * Each call follows the same steps: build a path, resolve it through EnvManager into a gateway
 * URL, secure the request with APIUtilities, send it on a new NativeMessageHandler-backed
 * HttpClient, check the reply with EnsureGatewaySuccess and deserialize the JSON body. Exceptions
 * raised inside each try block come back wrapped in a ServiceResponse, so callers branch on its
 * status instead of catching. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using CrossCarrier.Utilities;
using CrossCarrier.Model;
using CrossCarrier.DataHolder;
using System.Net.Http;
using CrossCarrier.Exceptions;
using CrossCarrier.Localizations;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ModernHttpClient;

namespace CrossCarrier.Services
{
    public class GtwyMomsOnTheMoveService : IMomsOnTheMoveService
    {
        public GtwyMomsOnTheMoveService()
        {
            
        }

        public async Task<ServiceResponse<MOMOrderDetail>> GetOrderDetail(string orderNumber, CancellationToken cToken)
        {
            var requestTokenSource = new CancellationTokenSource();
            // The order number is appended as given; for example, "A1" gives GET_MOM_ORDER_DETAILS
            // followed by "?orderConfirmationNumber=A1".
            var momOrderDetailsEndPoint = URLConstants.GET_MOM_ORDER_DETAILS + "?orderConfirmationNumber=" + orderNumber;
            // The relative path, query included, is resolved to a full gateway address before the
            // request message is built around it.
            momOrderDetailsEndPoint = EnvManager.Instance.GetGatewayUrlForPath(momOrderDetailsEndPoint);
            var request = new HttpRequestMessage(HttpMethod.Get, momOrderDetailsEndPoint);

            // This must run before SendAsync, because a request message cannot be changed once it
            // has been sent.
            APIUtilities.CreateSecuredHttpMessage(request);

            var client = new HttpClient(new NativeMessageHandler());
            try
            {
                // A timeout surfaces as an exception, and the catch below turns it into an Error
                // response.
                client.Timeout = TimeSpan.FromSeconds(15);
                var response = await client.SendAsync(request, requestTokenSource.Token).ConfigureAwait(false);

                // If this throws, the body is never parsed; the catch maps InvalidSessionException
                // to InvalidSession and anything else to Error.
                await response.EnsureGatewaySuccess().ConfigureAwait(false);

                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // A body that deserializes to null makes the ServiceResponse data constructor
                // throw ArgumentNullException, and because that happens inside the try it returns
                // as an Error.
                return new ServiceResponse<MOMOrderDetail>(JsonConvert.DeserializeObject<MOMOrderDetail>(content));
            }
            catch (Exception ex)
            {
                return new ServiceResponse<MOMOrderDetail>(ex);
            }
        }

        public async Task<ServiceResponse<List<EachOrder>>> GetOrderHistory(CancellationToken cToken)
        {
            var requestTokenSource = new CancellationTokenSource();
            // The window is the year ending now in local time: toDate is today and fromDate is the
            // same day one year earlier, with AddYears turning 29 February into 28 February.
            var now = DateTime.Now;
            // Both dates use the localized GE_MomsOnMove_DateFormat string, so the query format
            // follows the localization resource.
            var toDateStr = now.ToString(Localization.SharedLocalization.GetString("GE_MomsOnMove_DateFormat"));
            var fromDateStr = now.AddYears(-1).ToString(Localization.SharedLocalization.GetString("GE_MomsOnMove_DateFormat"));
            // The gateway is asked for at most 100 orders within that window.
            var countStr = "100";

            string momOrderHistoryEndPoint = URLConstants.GET_MOM_ORDER_HISTORY + "?fromDate=" + fromDateStr
            + "&toDate=" + toDateStr + "&count=" + countStr;
            momOrderHistoryEndPoint = EnvManager.Instance.GetGatewayUrlForPath(momOrderHistoryEndPoint);
            var request = new HttpRequestMessage(HttpMethod.Get, momOrderHistoryEndPoint);

            APIUtilities.CreateSecuredHttpMessage(request);

            var client = new HttpClient(new NativeMessageHandler());
            try
            {
                client.Timeout = TimeSpan.FromSeconds(15);
                var response = await client.SendAsync(request, requestTokenSource.Token).ConfigureAwait(false);

                await response.EnsureGatewaySuccess().ConfigureAwait(false);


                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);


                var orderHistory = JsonConvert.DeserializeObject<MOMOrderHistory>(content);


                // A missing body or a missing orders array yields an empty list rather than null,
                // because ServiceResponse rejects null data.
                var orderList = new List<EachOrder>();
                if (orderHistory?.orders != null)
                {
                    orderList = orderHistory.orders;
                }

                // An empty history still counts as Success, so callers must check Count to tell
                // whether any orders exist.
                return new ServiceResponse<List<EachOrder>>(orderList);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<List<EachOrder>>(ex);
            }
        }

        /// <summary>
        /// Serializes the order to JSON, posts it and parses the gateway's confirmation.
        /// </summary>
        public async Task<ServiceResponse<MOMOrderConfirmation>> PostNewOrder(MOMOrderDetail momNewOrder, CancellationToken cToken)
        {
            var path = EnvManager.Instance.GetGatewayUrlForPath(URLConstants.POST_MOM_ORDER);
            var request = new HttpRequestMessage(HttpMethod.Post, path);

            APIUtilities.CreateSecuredHttpMessage(request);
            var json = JsonConvert.SerializeObject(momNewOrder);
            request.Content = new StringContent(json, Encoding.UTF8);
            // StringContent with an Encoding sets "text/plain; charset=utf-8". Changing only
            // MediaType here sends "application/json" and keeps the UTF-8 charset.
            request.Content.Headers.ContentType.MediaType = "application/json";

            var client = new HttpClient(new NativeMessageHandler());
            try
            {
                // No timeout is set on this client, so HttpClient's default of 100 seconds
                // applies.
                var response = await client.SendAsync(request).ConfigureAwait(false);

                await response.EnsureGatewaySuccess().ConfigureAwait(false);

                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                return new ServiceResponse<MOMOrderConfirmation>(JsonConvert.DeserializeObject<MOMOrderConfirmation>(content));
            }
            catch (Exception ex)
            {
                return new ServiceResponse<MOMOrderConfirmation>(ex);
            }
        }
    }
}
