/*
 * Serves order history and order details from two embedded JSON files, returning completed tasks
 * without delay. Each public method calls a private reader, which loads its resource as text from
 * the assembly holding the model type, and then deserializes that text with Json.NET.
 */
namespace CrossCarrier.Services.Fakes
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using CrossCarrier.Model;
    using Newtonsoft.Json;

    public class FakeMothersOnTheMoveService : IMomsOnTheMoveService
    {
        public Task<ServiceResponse<MOMOrderDetail>> GetOrderDetail(string orderNumber, CancellationToken cToken)
        {
            var orders = new MOMOrderDetail();
            // The orderNumber argument plays no part here, so every call yields the same detail
            // read from MOMOrderDetails.json.
            return Task.FromResult(new ServiceResponse<MOMOrderDetail>(JsonConvert.DeserializeObject<MOMOrderDetail>(OrderDetailsJSON())));
        }

        public Task<ServiceResponse<List<EachOrder>>> GetOrderHistory(CancellationToken cToken)
        {
            // Starting from an empty list means that a null parse result or a missing orders array
            // yields an empty list rather than null.
            List<EachOrder> orders = new List<EachOrder>();
            var historyOrders = JsonConvert.DeserializeObject<MOMOrderHistory>(OrderHistoryJSON());
            if (historyOrders != null && historyOrders.orders != null)
            {
                orders = historyOrders.orders;
            }

            return Task.FromResult(new ServiceResponse<List<EachOrder>>(orders));
        }

        private string OrderHistoryJSON()
        {
            string resourcePath = "CrossCarrier.Model.JSONData.MOMOrderHistory.json";
            var result = string.Empty;

            // The resource is found through the assembly of MOMOrderHistory, so the JSON must be
            // embedded there. A missing name makes the StreamReader constructor throw
            // ArgumentNullException.
            using (var stream = new System.IO.StreamReader(typeof(MOMOrderHistory).GetTypeInfo().Assembly.GetManifestResourceStream(resourcePath)))
            {
                result = stream.ReadToEnd();
            }

            return result;
        }

        private string OrderDetailsJSON()
        {
            string resourcePath = "CrossCarrier.Model.JSONData.MOMOrderDetails.json";
            var result = string.Empty;

            using (var stream = new System.IO.StreamReader(typeof(MOMOrderDetail).GetTypeInfo().Assembly.GetManifestResourceStream(resourcePath)))
            {
                result = stream.ReadToEnd();
            }

            return result;
        }

        public Task<ServiceResponse<MOMOrderConfirmation>> PostNewOrder(MOMOrderDetail momNewOrder, CancellationToken cToken)
        {
            throw new NotImplementedException();
        }
    }
}
