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
        public async Task<ServiceResponse<RXPaymentGatewayResponse>> GetAddCreditCardURL(CancellationToken cToken, string returnPageUrl, string cancelPageUrl, bool isOneTimePaymentInd, bool isDefaultPaymentInd, string memberToken)
        {
            try
            {
                var requestUri = URLConstants.GET_ADD_CREDIT_CARD_URL + "?returnPageUrl=" + Uri.EscapeDataString(returnPageUrl ?? string.Empty) + "&cancelPageUrl=" + Uri.EscapeDataString(cancelPageUrl ?? string.Empty) + "&isOneTimePaymentInd=" + Convert.ToString(isOneTimePaymentInd, System.Globalization.CultureInfo.InvariantCulture) + "&isDefaultPaymentInd=" + Convert.ToString(isDefaultPaymentInd, System.Globalization.CultureInfo.InvariantCulture) + "&memberToken=" + Uri.EscapeDataString(memberToken ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<RXPaymentGatewayResponse>(JsonConvert.DeserializeObject<RXPaymentGatewayResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<RXPaymentGatewayResponse>(ex);
            }
        }

        public async Task<ServiceResponse<RXPaymentPostGatewayResponse>> AddCreditCardPost(CancellationToken cToken, string transactionId, string upgResponse)
        {
            try
            {
                var requestUri = URLConstants.POST_ADD_CREDIT_CARD_POST;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object> { { "transactionId", transactionId }, { "upgResponse", upgResponse } }), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<RXPaymentPostGatewayResponse>(JsonConvert.DeserializeObject<RXPaymentPostGatewayResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<RXPaymentPostGatewayResponse>(ex);
            }
        }

        public async Task<ServiceResponse<List<RxPaymentMethod>>> GetRxPayments(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_RX_PAYMENTS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<List<RxPaymentMethod>>(JsonConvert.DeserializeObject<List<RxPaymentMethod>>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<List<RxPaymentMethod>>(ex);
            }
        }

        public async Task<ServiceResponse<RxPaymentsSuccessResponse>> UpdateRxPayment(CancellationToken cToken, RxPaymentMethodUpdateRequest rxPaymentMethodUpdateRequest)
        {
            try
            {
                var requestUri = URLConstants.PUT_RX_PAYMENT;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Put, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(rxPaymentMethodUpdateRequest), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<RxPaymentsSuccessResponse>(JsonConvert.DeserializeObject<RxPaymentsSuccessResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<RxPaymentsSuccessResponse>(ex);
            }
        }

        public async Task<ServiceResponse<RxPaymentsSuccessResponse>> DeleteRxPayment(CancellationToken cToken, string instrumentId)
        {
            try
            {
                var requestUri = URLConstants.DELETE_RX_PAYMENT + "?instrumentId=" + Uri.EscapeDataString(instrumentId ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Delete, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<RxPaymentsSuccessResponse>(JsonConvert.DeserializeObject<RxPaymentsSuccessResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<RxPaymentsSuccessResponse>(ex);
            }
        }

        public async Task<ServiceResponse<RxShippingAddressList>> GetRxShippingAddress(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_RX_SHIPPING_ADDRESS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<RxShippingAddressList>(JsonConvert.DeserializeObject<RxShippingAddressList>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<RxShippingAddressList>(ex);
            }
        }

        public async Task<ServiceResponse<AddRxShippingAddressResponse>> UpdateRxShippingAddress(CancellationToken cToken, RxShippingAddressUpdate rxShippingAddressUpdate)
        {
            try
            {
                var requestUri = URLConstants.PUT_RX_SHIPPING_ADDRESS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Put, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(rxShippingAddressUpdate), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<AddRxShippingAddressResponse>(JsonConvert.DeserializeObject<AddRxShippingAddressResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<AddRxShippingAddressResponse>(ex);
            }
        }

        public async Task<ServiceResponse<AddRxShippingAddressResponse>> AddRxShippingAddress(CancellationToken cToken, AddRxShippingAddressRequest addRxShippingAddressRequest)
        {
            try
            {
                var requestUri = URLConstants.POST_ADD_RX_SHIPPING_ADDRESS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(addRxShippingAddressRequest), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<AddRxShippingAddressResponse>(JsonConvert.DeserializeObject<AddRxShippingAddressResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<AddRxShippingAddressResponse>(ex);
            }
        }

        public async Task<ServiceResponse<RxPaymentsSuccessResponse>> DeleteRxShippingAddress(CancellationToken cToken, string instrumentId, string type)
        {
            try
            {
                var requestUri = URLConstants.DELETE_RX_SHIPPING_ADDRESS + "?instrumentId=" + Uri.EscapeDataString(instrumentId ?? string.Empty) + "&type=" + Uri.EscapeDataString(type ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Delete, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<RxPaymentsSuccessResponse>(JsonConvert.DeserializeObject<RxPaymentsSuccessResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<RxPaymentsSuccessResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PrescriptionResponse>> GetPrescriptions(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_PRESCRIPTIONS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    DataHolder.DataHolder.Instance.prescriptionData = JsonConvert.DeserializeObject<PrescriptionResponse>(content); // the dashboard reads the counts there, as with FakeMedicineCabinetService
                    return new ServiceResponse<PrescriptionResponse>(DataHolder.DataHolder.Instance.prescriptionData);
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PrescriptionResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PrescriptionResponse>> GetPrescriptionsForPatientID(CancellationToken cToken, string patientID)
        {
            try
            {
                var requestUri = URLConstants.GET_PRESCRIPTIONS_FOR_PATIENT_ID + "?patientID=" + Uri.EscapeDataString(patientID ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PrescriptionResponse>(JsonConvert.DeserializeObject<PrescriptionResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PrescriptionResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PrescriptionResponse>> GetPrescriptionsForOrderNumber(CancellationToken cToken, string orderNumber)
        {
            try
            {
                var requestUri = URLConstants.GET_PRESCRIPTIONS_FOR_ORDER_NUMBER + "?orderNumber=" + Uri.EscapeDataString(orderNumber ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PrescriptionResponse>(JsonConvert.DeserializeObject<PrescriptionResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PrescriptionResponse>(ex);
            }
        }

        public async Task<ServiceResponse<OrderHistoryResponse>> GetOrderHistory(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_ORDER_HISTORY;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<OrderHistoryResponse>(JsonConvert.DeserializeObject<OrderHistoryResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<OrderHistoryResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PrescriptionsOrderResponse>> PlaceOrder(CancellationToken cToken, Dictionary<string, List<PrescriptionList>> prescriptionOrder, Address address, ShippingMethod shippingMethod, RxPaymentMethod rxPaymentMethod)
        {
            try
            {
                var requestUri = URLConstants.POST_PLACE_ORDER;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object> { { "prescriptionOrder", prescriptionOrder }, { "address", address }, { "shippingMethod", shippingMethod }, { "rxPaymentMethod", rxPaymentMethod } }), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PrescriptionsOrderResponse>(JsonConvert.DeserializeObject<PrescriptionsOrderResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PrescriptionsOrderResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PrescriptionsOrderResponse>> RxPlaceOrder(CancellationToken cToken, Dictionary<string, List<PrescriptionList>> prescriptionOrder, RxShippingAddress address, ShippingMethod shippingMethod, RxPaymentMethod rxPaymentMethod)
        {
            try
            {
                var requestUri = URLConstants.POST_RX_PLACE_ORDER;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object> { { "prescriptionOrder", prescriptionOrder }, { "address", address }, { "shippingMethod", shippingMethod }, { "rxPaymentMethod", rxPaymentMethod } }), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PrescriptionsOrderResponse>(JsonConvert.DeserializeObject<PrescriptionsOrderResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PrescriptionsOrderResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PaymentMethodResponse>> GetPaymentMethod(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_PAYMENT_METHOD;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PaymentMethodResponse>(JsonConvert.DeserializeObject<PaymentMethodResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PaymentMethodResponse>(ex);
            }
        }

        public async Task<ServiceResponse<Address>> GetShippingAddress(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_SHIPPING_ADDRESS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<Address>(JsonConvert.DeserializeObject<Address>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<Address>(ex);
            }
        }

        public async Task<ServiceResponse<Address>> PostShippingAddress(CancellationToken cToken, Address shippingAddress)
        {
            try
            {
                var requestUri = URLConstants.POST_SHIPPING_ADDRESS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(shippingAddress), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<Address>(JsonConvert.DeserializeObject<Address>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<Address>(ex);
            }
        }

        public async Task<ServiceResponse<ShippingMethods>> GetShippingMethods(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_SHIPPING_METHODS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<ShippingMethods>(JsonConvert.DeserializeObject<ShippingMethods>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ShippingMethods>(ex);
            }
        }

        public async Task<ServiceResponse<string>> PostImageForRefill(CancellationToken cToken, string encodedImage, Address shippingAddress, ShippingMethod shippingMethod, string patientId)
        {
            try
            {
                var requestUri = URLConstants.POST_IMAGE_FOR_REFILL;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object> { { "encodedImage", encodedImage }, { "patientId", patientId }, { "shippingAddress", shippingAddress }, { "shippingMethod", shippingMethod } }), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<string>(content);
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<string>(ex);
            }
        }

        public async Task<ServiceResponse<CrossCarrier.Model.PillIdentifier.PillColorResponse>> GetPillColorCriteria(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_PILL_COLORS_REQUEST;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<CrossCarrier.Model.PillIdentifier.PillColorResponse>(JsonConvert.DeserializeObject<CrossCarrier.Model.PillIdentifier.PillColorResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<CrossCarrier.Model.PillIdentifier.PillColorResponse>(ex);
            }
        }

        public async Task<ServiceResponse<CrossCarrier.Model.PillIdentifier.PillShapeResponse>> GetPillShapeCriteria(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_PILL_SHAPES_REQUEST;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<CrossCarrier.Model.PillIdentifier.PillShapeResponse>(JsonConvert.DeserializeObject<CrossCarrier.Model.PillIdentifier.PillShapeResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<CrossCarrier.Model.PillIdentifier.PillShapeResponse>(ex);
            }
        }

        public async Task<ServiceResponse<CrossCarrier.Model.PillIdentifier.PillProductResponse>> GetPillSearchResults(CancellationToken cToken, string pillColorId, string pillShapeId, string pillImprint)
        {
            try
            {
                var requestUri = URLConstants.GET_PILL_SEARCH_RESULTS + "?pillColorId=" + Uri.EscapeDataString(pillColorId ?? string.Empty) + "&pillShapeId=" + Uri.EscapeDataString(pillShapeId ?? string.Empty) + "&pillImprint=" + Uri.EscapeDataString(pillImprint ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<CrossCarrier.Model.PillIdentifier.PillProductResponse>(JsonConvert.DeserializeObject<CrossCarrier.Model.PillIdentifier.PillProductResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<CrossCarrier.Model.PillIdentifier.PillProductResponse>(ex);
            }
        }

        public async Task<ServiceResponse<DueBalanceMedCab>> GetBalanceDue(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_BALANCE_DUE;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<DueBalanceMedCab>(JsonConvert.DeserializeObject<DueBalanceMedCab>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<DueBalanceMedCab>(ex);
            }
        }

        public async Task<ServiceResponse<DueBalanceMedCab>> PlaceBalanceDueOrder(CancellationToken cToken, string paymentId, string dueBalance, RxPaymentMethod rxPaymentMethod)
        {
            try
            {
                var requestUri = URLConstants.POST_PLACE_BALANCE_DUE_ORDER;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object> { { "paymentId", paymentId }, { "dueBalance", dueBalance }, { "rxPaymentMethod", rxPaymentMethod } }), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<DueBalanceMedCab>(JsonConvert.DeserializeObject<DueBalanceMedCab>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<DueBalanceMedCab>(ex);
            }
        }
    }
}
