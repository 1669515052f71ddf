/*
 * Medicine cabinet operations: payment cards, shipping addresses, prescriptions and order history,
 * placing orders, refills by image, pill identification criteria and balances due. Every method
 * takes a CancellationToken first and wraps its result in a ServiceResponse, so callers check the
 * response status before using the data. Two families overlap. PlaceOrder, GetShippingAddress and
 * PostShippingAddress use Address, while RxPlaceOrder and the Rx shipping address methods use
 * RxShippingAddress.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Http.Headers;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IMedicineCabinetService
    {
        /// <summary>
        /// The two indicator flags default to false and memberToken defaults to null, so a caller
        /// can pass only the token and the two page URLs.
        /// </summary>
        Task<ServiceResponse<RXPaymentGatewayResponse>> GetAddCreditCardURL (CancellationToken cToken, string returnPageUrl, string cancelPageUrl, bool isOneTimePaymentInd = false, bool isDefaultPaymentInd = false, string memberToken = null);
        Task<ServiceResponse<RXPaymentPostGatewayResponse>> AddCreditCardPost (CancellationToken cToken, string transactionId, string upgResponse);
        Task<ServiceResponse<List<RxPaymentMethod>>> GetRxPayments (CancellationToken cToken);
        Task<ServiceResponse<RxPaymentsSuccessResponse>> UpdateRxPayment (CancellationToken cToken, RxPaymentMethodUpdateRequest rxPaymentMethodUpdateRequest);
        Task<ServiceResponse<RxPaymentsSuccessResponse>> DeleteRxPayment (CancellationToken cToken, string instrumentId);
        Task<ServiceResponse<RxShippingAddressList>> GetRxShippingAddress (CancellationToken cToken);
        Task<ServiceResponse<AddRxShippingAddressResponse>> UpdateRxShippingAddress(CancellationToken cToken, RxShippingAddressUpdate rxShippingAddressUpdate);
        Task<ServiceResponse<AddRxShippingAddressResponse>> AddRxShippingAddress(CancellationToken cToken, AddRxShippingAddressRequest addRxShippingAddressRequest);
        /// <summary>
        /// Deleting a shipping address needs both an instrument id and a type string, while
        /// DeleteRxPayment takes only the id.
        /// </summary>
        Task<ServiceResponse<RxPaymentsSuccessResponse>> DeleteRxShippingAddress (CancellationToken cToken, string instrumentId, string type);
        Task<ServiceResponse<PrescriptionResponse>> GetPrescriptions(CancellationToken cToken);
        Task<ServiceResponse<PrescriptionResponse>> GetPrescriptionsForPatientID(CancellationToken cToken, string patientID);
        Task<ServiceResponse<PrescriptionResponse>> GetPrescriptionsForOrderNumber(CancellationToken cToken, string orderNumber);
        Task<ServiceResponse<OrderHistoryResponse>> GetOrderHistory(CancellationToken cToken);
        /// <summary>
        /// The prescriptions to order are grouped in a dictionary keyed by string, and each key
        /// holds a list of PrescriptionList entries.
        /// </summary>
        Task<ServiceResponse<PrescriptionsOrderResponse>> PlaceOrder(CancellationToken cToken, Dictionary<string, List<PrescriptionList>> prescriptionOrder, Address address, ShippingMethod shippingMethod, RxPaymentMethod rxPaymentMethod);
        Task<ServiceResponse<PrescriptionsOrderResponse>> RxPlaceOrder(CancellationToken cToken, Dictionary<string, List<PrescriptionList>> prescriptionOrder, RxShippingAddress address, ShippingMethod shippingMethod, RxPaymentMethod rxPaymentMethod);
        Task<ServiceResponse<PaymentMethodResponse>> GetPaymentMethod(CancellationToken cToken);
        Task<ServiceResponse<Address>> GetShippingAddress(CancellationToken cToken);
        Task<ServiceResponse<Address>> PostShippingAddress(CancellationToken cToken, Address shippingAddress);
        Task<ServiceResponse<ShippingMethods>> GetShippingMethods(CancellationToken cToken);
        /// <summary>
        /// The image arrives as an already-encoded string, together with shipping details and the
        /// patient id. The result is a plain string.
        /// </summary>
        Task<ServiceResponse<string>> PostImageForRefill(CancellationToken cToken, string encodedImage, Address shippingAddress, ShippingMethod shippingMethod, string patientId);
        Task<ServiceResponse<CrossCarrier.Model.PillIdentifier.PillColorResponse>> GetPillColorCriteria(CancellationToken cToken);
        Task<ServiceResponse<CrossCarrier.Model.PillIdentifier.PillShapeResponse>> GetPillShapeCriteria(CancellationToken cToken);
        Task<ServiceResponse<CrossCarrier.Model.PillIdentifier.PillProductResponse>> GetPillSearchResults(CancellationToken cToken, string pillColorId, string pillShapeId, string pillImprint);
        Task<ServiceResponse<DueBalanceMedCab>> GetBalanceDue(CancellationToken cToken);
        /// <summary>
        /// Pays a due balance identified by paymentId. The amount is passed as a string, not as a
        /// number.
        /// </summary>
        Task<ServiceResponse<DueBalanceMedCab>> PlaceBalanceDueOrder(CancellationToken cToken, string paymentId, string dueBalance, RxPaymentMethod rxPaymentMethod);
    }
}
