/*
 * Serves medicine-cabinet data from JSON files embedded in the assembly: each loading method opens
 * a named manifest resource stream, reads it into a string, deserializes it with Json.NET into the
 * model type and wraps the result in a ServiceResponse. GetPrescriptions is the only one that
 * awaits its read, and it also stores its result on the shared DataHolder.DataHolder.Instance, so
 * code reading prescriptionData there sees the last list loaded. The other loaders read
 * synchronously and return an already completed task through Task.FromResult.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Model.PillIdentifier;
using System.Reflection;
using System.IO;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Holds no fields, so every call rereads its resource and builds new model objects; two calls
    /// never share a deserialized instance.
    /// </summary>
    public class FakeMedicineCabinetService : IMedicineCabinetService
    {
        public async Task<ServiceResponse<RXPaymentPostGatewayResponse>> AddCreditCardPost(CancellationToken cToken, string transactionId, string upgResponse)
        {
            throw new NotImplementedException();
        }

        public async Task<ServiceResponse<RXPaymentGatewayResponse>> GetAddCreditCardURL(CancellationToken cToken, string returnPageUrl, string cancelPageUrl, bool isOneTimePaymentInd = false, bool isDefaultPaymentInd = false, string memberToken = null)
        {
            throw new NotImplementedException();
        }

        public async Task<ServiceResponse<List<RxPaymentMethod>>> GetRxPayments(CancellationToken cToken)
        {
            throw new NotImplementedException();
        }

        public async Task<ServiceResponse<RxPaymentsSuccessResponse>> UpdateRxPayment(CancellationToken cToken, RxPaymentMethodUpdateRequest rxPaymentMethodUpdateRequest)
        {
            throw new NotImplementedException();
        }

        public async Task<ServiceResponse<RxPaymentsSuccessResponse>> DeleteRxPayment(CancellationToken cToken, string instrumentId)
        {
            throw new NotImplementedException();
        }
        public Task<ServiceResponse<PrescriptionResponse>> GetPrescriptionsForPatientID(CancellationToken cToken, string patientID)
        {
            throw new NotImplementedException();

        }
        /// <summary>
        /// Loads the prescription list from its embedded resource, publishes it on the shared
        /// DataHolder and returns it wrapped in a ServiceResponse.
        /// </summary>
        public async Task<ServiceResponse<PrescriptionResponse>> GetPrescriptions(CancellationToken cToken)
        {
            PrescriptionResponse prescriptionMock;

            // The lookup uses the assembly that defines this class, so the JSON must be compiled
            // into that assembly as an embedded resource under exactly the dotted name below.
            var assembly = typeof(FakeMedicineCabinetService).GetTypeInfo().Assembly;
            // GetManifestResourceStream returns null when no resource has this name, and the
            // StreamReader constructor then throws ArgumentNullException before anything is read.
            Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.sampleuser01_h4m4.sampleuser01_h4m4_GetPrescriptions.json");
            string prescriptions;
            // Disposing the reader also closes the resource stream it wraps.
            using (var reader = new StreamReader(stream))
            {
                // Because of ConfigureAwait(false), the rest of this method, including the
                // DataHolder assignment, may run on a thread-pool thread rather than the caller's
                // thread.
                prescriptions = await reader.ReadToEndAsync().ConfigureAwait(false);
            }

            // Malformed JSON makes Json.NET throw a JsonReaderException, while text that is just
            // null yields a null PrescriptionResponse, which is then both stored and returned.
            prescriptionMock = JsonConvert.DeserializeObject<PrescriptionResponse>(prescriptions);

            // Each call replaces the held value. It is set before the response is returned, so a
            // caller that awaits this method finds the holder already updated.
            DataHolder.DataHolder.Instance.prescriptionData = prescriptionMock;
            return new ServiceResponse<PrescriptionResponse>(prescriptionMock);

        }
        public Task<ServiceResponse<PrescriptionsOrderResponse>> PlaceOrder(CancellationToken cToken, Dictionary<string, List<PrescriptionList>> prescriptionOrder, Address address, ShippingMethod shippingMethod, RxPaymentMethod rxPaymentMethod)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Returns order history parsed from its embedded resource as a completed task.
        /// </summary>
        public Task<ServiceResponse<OrderHistoryResponse>> GetOrderHistory(CancellationToken cToken)
        {
            string clinicalHistory = string.Empty;
            // Unlike the other loaders, this one searches the assembly that defines Orders, so the
            // resource must be embedded in that assembly.
            var assembly = typeof(Orders).GetTypeInfo().Assembly;
            Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.sampleuser01_h4m4.sampleuser01_h4m4_GetOrderHistory.json");
            using (var reader = new StreamReader(stream))
            {
                // Reading synchronously blocks the calling thread until the whole resource has
                // been read; the task below is already complete when it is returned.
                clinicalHistory = reader.ReadToEnd();
            }
            // Deserialization happens inside this call, so a malformed resource throws to the
            // caller directly instead of faulting the returned task.
            return Task.FromResult(new ServiceResponse<OrderHistoryResponse>(JsonConvert.DeserializeObject<OrderHistoryResponse>(clinicalHistory)));
        }
        /// <summary>
        /// Returns the payment method parsed from its own embedded resource, following the same
        /// read, parse and wrap steps as the other loaders.
        /// </summary>
        public Task<ServiceResponse<PaymentMethodResponse>> GetPaymentMethod(CancellationToken cToken)
        {
            string clinicalHistory = string.Empty;

            var assembly = typeof(FakeMedicineCabinetService).GetTypeInfo().Assembly;
            Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.sampleuser01_h4m4.sampleuser01_h4m4_GetPaymentMethod.json");
            using (var reader = new StreamReader(stream))
            {
                clinicalHistory = reader.ReadToEnd();
            }

            return Task.FromResult(new ServiceResponse<PaymentMethodResponse>(JsonConvert.DeserializeObject<PaymentMethodResponse>(clinicalHistory)));
        }

        /// <summary>
        /// Returns the shipping address parsed from its embedded resource as a completed task.
        /// </summary>
        public Task<ServiceResponse<Address>> GetShippingAddress(CancellationToken cToken)
        {
            string clinicalHistory = string.Empty;

            var assembly = typeof(FakeMedicineCabinetService).GetTypeInfo().Assembly;
            Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.sampleuser01_h4m4.sampleuser01_h4m4_GetShippingAddress.json");
            using (var reader = new StreamReader(stream))
            {
                clinicalHistory = reader.ReadToEnd();
            }
            return Task.FromResult(new ServiceResponse<Address>(JsonConvert.DeserializeObject<Address>(clinicalHistory)));
        }

        /// <summary>
        /// Builds the returned Address from its own resource file, which is separate from the one
        /// GetShippingAddress reads.
        /// </summary>
        public Task<ServiceResponse<Address>> PostShippingAddress(CancellationToken cToken, Address shippingAddress)
        {
            string clinicalHistory = string.Empty;

            var assembly = typeof(FakeMedicineCabinetService).GetTypeInfo().Assembly;
            Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.sampleuser01_h4m4.sampleuser01_h4m4_PostShippingAddress.json");
            using (var reader = new StreamReader(stream))
            {
                clinicalHistory = reader.ReadToEnd();
            }
            return Task.FromResult(new ServiceResponse<Address>(JsonConvert.DeserializeObject<Address>(clinicalHistory)));
        }
        /// <summary>
        /// Returns the available shipping methods parsed from their embedded resource, with the
        /// same missing-resource and malformed-JSON outcomes as the other loaders.
        /// </summary>
        public Task<ServiceResponse<ShippingMethods>> GetShippingMethods(CancellationToken cToken)
        {
            string clinicalHistory = string.Empty;

            var assembly = typeof(FakeMedicineCabinetService).GetTypeInfo().Assembly;
            Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.sampleuser01_h4m4.sampleuser01_h4m4_GetShippingMethods.json");
            using (var reader = new StreamReader(stream))
            {
                clinicalHistory = reader.ReadToEnd();
            }
            return Task.FromResult(new ServiceResponse<ShippingMethods>(JsonConvert.DeserializeObject<ShippingMethods>(clinicalHistory)));
        }
        public Task<ServiceResponse<PrescriptionResponse>> GetPrescriptionsForOrderNumber(CancellationToken cToken, string orderNumber)
        {
            throw new NotImplementedException();
        }
        public Task<ServiceResponse<string>> PostImageForRefill(CancellationToken cToken, string encodedImage, Address shippingAddress, ShippingMethod shippingMethod, string patientId)
        {
            throw new NotImplementedException();
        }
        public Task<ServiceResponse<Model.PillIdentifier.PillColorResponse>> GetPillColorCriteria(CancellationToken cToken)
        {
            throw new NotImplementedException();
        }
        public Task<ServiceResponse<PillShapeResponse>> GetPillShapeCriteria(CancellationToken cToken)
        {
            throw new NotImplementedException();
        }
        public Task<ServiceResponse<PillProductResponse>> GetPillSearchResults(CancellationToken cToken, string pillColorId, string pillShapeId, string pillImprint)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<AddRxShippingAddressResponse>> UpdateRxShippingAddress(CancellationToken cToken, RxShippingAddressUpdate rxPaymentMethodUpdateRequest)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<RxPaymentsSuccessResponse>> DeleteRxShippingAddress(CancellationToken cToken, string instrumentId, string type)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<RxShippingAddressList>> GetRxShippingAddress(CancellationToken cToken)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<AddRxShippingAddressResponse>> AddRxShippingAddress(CancellationToken cToken, AddRxShippingAddressRequest addRxShippingAddressRequest)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<PrescriptionsOrderResponse>> RxPlaceOrder(CancellationToken cToken, Dictionary<string, List<PrescriptionList>> prescriptionOrder, RxShippingAddress address, ShippingMethod shippingMethod, RxPaymentMethod rxPaymentMethod)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<DueBalanceMedCab>> GetBalanceDue(CancellationToken cToken)
        {
            throw new NotImplementedException();
        }

        public Task<ServiceResponse<DueBalanceMedCab>> PlaceBalanceDueOrder(CancellationToken cTokenstring, string paymentId, string dueBalance, RxPaymentMethod rxPaymentMethod)
        {
            throw new NotImplementedException();
        }
    }
}
