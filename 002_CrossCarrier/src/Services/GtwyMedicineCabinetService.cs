using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System;
using CrossCarrier.Model;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IMedicineCabinetService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyMedicineCabinetService : IMedicineCabinetService
    {
        public Task<ServiceResponse<RXPaymentGatewayResponse>> GetAddCreditCardURL(CancellationToken cToken, string returnPageUrl, string cancelPageUrl, bool isOneTimePaymentInd, bool isDefaultPaymentInd, string memberToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_ADD_CREDIT_CARD_URL + "?returnPageUrl=" + Uri.EscapeDataString(returnPageUrl ?? string.Empty) + "&cancelPageUrl=" + Uri.EscapeDataString(cancelPageUrl ?? string.Empty) + "&isOneTimePaymentInd=" + Convert.ToString(isOneTimePaymentInd, System.Globalization.CultureInfo.InvariantCulture) + "&isDefaultPaymentInd=" + Convert.ToString(isDefaultPaymentInd, System.Globalization.CultureInfo.InvariantCulture) + "&memberToken=" + Uri.EscapeDataString(memberToken ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<RXPaymentGatewayResponse>);
        }

        public Task<ServiceResponse<RXPaymentPostGatewayResponse>> AddCreditCardPost(CancellationToken cToken, string transactionId, string upgResponse)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_ADD_CREDIT_CARD_POST, new Dictionary<string, object> { { "transactionId", transactionId }, { "upgResponse", upgResponse } }, cToken, JsonConvert.DeserializeObject<RXPaymentPostGatewayResponse>);
        }

        public Task<ServiceResponse<List<RxPaymentMethod>>> GetRxPayments(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_RX_PAYMENTS, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<List<RxPaymentMethod>>);
        }

        public Task<ServiceResponse<RxPaymentsSuccessResponse>> UpdateRxPayment(CancellationToken cToken, RxPaymentMethodUpdateRequest rxPaymentMethodUpdateRequest)
        {
            return GatewayRequest.Send(HttpMethod.Put, URLConstants.PUT_RX_PAYMENT, rxPaymentMethodUpdateRequest, cToken, JsonConvert.DeserializeObject<RxPaymentsSuccessResponse>);
        }

        public Task<ServiceResponse<RxPaymentsSuccessResponse>> DeleteRxPayment(CancellationToken cToken, string instrumentId)
        {
            return GatewayRequest.Send(HttpMethod.Delete, URLConstants.DELETE_RX_PAYMENT + "?instrumentId=" + Uri.EscapeDataString(instrumentId ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<RxPaymentsSuccessResponse>);
        }

        public Task<ServiceResponse<RxShippingAddressList>> GetRxShippingAddress(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_RX_SHIPPING_ADDRESS, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<RxShippingAddressList>);
        }

        public Task<ServiceResponse<AddRxShippingAddressResponse>> UpdateRxShippingAddress(CancellationToken cToken, RxShippingAddressUpdate rxShippingAddressUpdate)
        {
            return GatewayRequest.Send(HttpMethod.Put, URLConstants.PUT_RX_SHIPPING_ADDRESS, rxShippingAddressUpdate, cToken, JsonConvert.DeserializeObject<AddRxShippingAddressResponse>);
        }

        public Task<ServiceResponse<AddRxShippingAddressResponse>> AddRxShippingAddress(CancellationToken cToken, AddRxShippingAddressRequest addRxShippingAddressRequest)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_ADD_RX_SHIPPING_ADDRESS, addRxShippingAddressRequest, cToken, JsonConvert.DeserializeObject<AddRxShippingAddressResponse>);
        }

        public Task<ServiceResponse<RxPaymentsSuccessResponse>> DeleteRxShippingAddress(CancellationToken cToken, string instrumentId, string type)
        {
            return GatewayRequest.Send(HttpMethod.Delete, URLConstants.DELETE_RX_SHIPPING_ADDRESS + "?instrumentId=" + Uri.EscapeDataString(instrumentId ?? string.Empty) + "&type=" + Uri.EscapeDataString(type ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<RxPaymentsSuccessResponse>);
        }

        public Task<ServiceResponse<PrescriptionResponse>> GetPrescriptions(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_PRESCRIPTIONS, GatewayRequest.NoBody, cToken, content => DataHolder.DataHolder.Instance.prescriptionData = JsonConvert.DeserializeObject<PrescriptionResponse>(content)); // the dashboard reads the counts there, as with FakeMedicineCabinetService
        }

        public Task<ServiceResponse<PrescriptionResponse>> GetPrescriptionsForPatientID(CancellationToken cToken, string patientID)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_PRESCRIPTIONS_FOR_PATIENT_ID + "?patientID=" + Uri.EscapeDataString(patientID ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<PrescriptionResponse>);
        }

        public Task<ServiceResponse<PrescriptionResponse>> GetPrescriptionsForOrderNumber(CancellationToken cToken, string orderNumber)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_PRESCRIPTIONS_FOR_ORDER_NUMBER + "?orderNumber=" + Uri.EscapeDataString(orderNumber ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<PrescriptionResponse>);
        }

        public Task<ServiceResponse<OrderHistoryResponse>> GetOrderHistory(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_ORDER_HISTORY, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<OrderHistoryResponse>);
        }

        public Task<ServiceResponse<PrescriptionsOrderResponse>> PlaceOrder(CancellationToken cToken, Dictionary<string, List<PrescriptionList>> prescriptionOrder, Address address, ShippingMethod shippingMethod, RxPaymentMethod rxPaymentMethod)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_PLACE_ORDER, new Dictionary<string, object> { { "prescriptionOrder", prescriptionOrder }, { "address", address }, { "shippingMethod", shippingMethod }, { "rxPaymentMethod", rxPaymentMethod } }, cToken, JsonConvert.DeserializeObject<PrescriptionsOrderResponse>);
        }

        public Task<ServiceResponse<PrescriptionsOrderResponse>> RxPlaceOrder(CancellationToken cToken, Dictionary<string, List<PrescriptionList>> prescriptionOrder, RxShippingAddress address, ShippingMethod shippingMethod, RxPaymentMethod rxPaymentMethod)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_RX_PLACE_ORDER, new Dictionary<string, object> { { "prescriptionOrder", prescriptionOrder }, { "address", address }, { "shippingMethod", shippingMethod }, { "rxPaymentMethod", rxPaymentMethod } }, cToken, JsonConvert.DeserializeObject<PrescriptionsOrderResponse>);
        }

        public Task<ServiceResponse<PaymentMethodResponse>> GetPaymentMethod(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_PAYMENT_METHOD, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<PaymentMethodResponse>);
        }

        public Task<ServiceResponse<Address>> GetShippingAddress(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_SHIPPING_ADDRESS, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<Address>);
        }

        public Task<ServiceResponse<Address>> PostShippingAddress(CancellationToken cToken, Address shippingAddress)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_SHIPPING_ADDRESS, shippingAddress, cToken, JsonConvert.DeserializeObject<Address>);
        }

        public Task<ServiceResponse<ShippingMethods>> GetShippingMethods(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_SHIPPING_METHODS, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<ShippingMethods>);
        }

        public Task<ServiceResponse<string>> PostImageForRefill(CancellationToken cToken, string encodedImage, Address shippingAddress, ShippingMethod shippingMethod, string patientId)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_IMAGE_FOR_REFILL, new Dictionary<string, object> { { "encodedImage", encodedImage }, { "patientId", patientId }, { "shippingAddress", shippingAddress }, { "shippingMethod", shippingMethod } }, cToken, content => content);
        }

        public Task<ServiceResponse<CrossCarrier.Model.PillIdentifier.PillColorResponse>> GetPillColorCriteria(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_PILL_COLORS_REQUEST, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<CrossCarrier.Model.PillIdentifier.PillColorResponse>);
        }

        public Task<ServiceResponse<CrossCarrier.Model.PillIdentifier.PillShapeResponse>> GetPillShapeCriteria(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_PILL_SHAPES_REQUEST, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<CrossCarrier.Model.PillIdentifier.PillShapeResponse>);
        }

        public Task<ServiceResponse<CrossCarrier.Model.PillIdentifier.PillProductResponse>> GetPillSearchResults(CancellationToken cToken, string pillColorId, string pillShapeId, string pillImprint)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_PILL_SEARCH_RESULTS + "?pillColorId=" + Uri.EscapeDataString(pillColorId ?? string.Empty) + "&pillShapeId=" + Uri.EscapeDataString(pillShapeId ?? string.Empty) + "&pillImprint=" + Uri.EscapeDataString(pillImprint ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<CrossCarrier.Model.PillIdentifier.PillProductResponse>);
        }

        public Task<ServiceResponse<DueBalanceMedCab>> GetBalanceDue(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_BALANCE_DUE, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<DueBalanceMedCab>);
        }

        public Task<ServiceResponse<DueBalanceMedCab>> PlaceBalanceDueOrder(CancellationToken cToken, string paymentId, string dueBalance, RxPaymentMethod rxPaymentMethod)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_PLACE_BALANCE_DUE_ORDER, new Dictionary<string, object> { { "paymentId", paymentId }, { "dueBalance", dueBalance }, { "rxPaymentMethod", rxPaymentMethod } }, cToken, JsonConvert.DeserializeObject<DueBalanceMedCab>);
        }
    }
}
