/*
 * Models a prescription order and maps its raw StatusCode to display text and an image name. The
 * codes A, B, E and F count as processed, P as on file and ready to refill, C as shipped, and sets
 * of long codes as approved or cancelled. The text and image methods test these sets in different
 * orders, but no code is in two sets, so each code lands in the same category either way. Only the
 * fallbacks differ: empty text versus the cancelled image. Address and tracking helpers supply
 * localized fallbacks and presence checks for display.
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Enums;
using static CrossCarrier.Localizations.Localization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CrossCarrier.Model
{
    public class RxOrder
    {
        /// <summary>
        /// Public display labels returned by GetStausCodeForDisplay.
        /// </summary>
        public const string processedAsDisplay = "Processed";

        public const string approvedAsDisplay = "Approved";

        public const string shippedAsDisplay = "Shipped";

        public const string readyToRefillAsDisplay = "Order on file and ready to refill";

        public const string cancelledAsDisplay = "Cancelled";

        private string processedImageName = "Order-Processed";

        private string approvedImageName = "Order-Approved";

        private string shippedImageName = "Order-Shipped";

        private string readyToRefillImageName = "Order-ReadyToRefill";

        private string cancelledImageName = "Order-Repair";

        public RxOrder()
        {
        }

        public string OrderNumber { get; set; }

        public string Status { get; set; }

        public string StatusCode { get; set; }

        public decimal TotalAmount { get; set; }

		public DateTime OrderDate { get; set; }

        public DateTime ShippedDate { get; set; }

        public List<RxOrderDetail> Details { get; set; }

        public Address DeliveryAddress { get; set; }

        public string TrackingNumber { get; set; }

        public string TrackingURL { get; set; }

        /// <summary>
        /// Joins medicine names with ", " and trims the trailing separator, so items "A" and "B"
        /// give "A, B" and no items give the empty string; Details must not be null.
        /// </summary>
        public string GetDescription()
        {
            string medicineNames = string.Empty;
            foreach (var item in Details)
            {
                medicineNames += string.Format("{0}, ", item.MedicineName);
            }

            if (medicineNames.Length > 1)
            {
                medicineNames = medicineNames.Substring(0, medicineNames.Length - 2);
            }
            return medicineNames;
        }

        /// <summary>
        /// Null, empty and the literal "Not Available" all count as no tracking number.
        /// </summary>
        public bool HasTrackingNumber()
        {
            if (TrackingNumber == null)
                return false;
            return TrackingNumber != "Not Available" && TrackingNumber.Length > 0;
        }

        public bool HasTrackingURL()
        {
            if (TrackingURL == null)
                return false;
            return TrackingURL.Length > 0;
        }

        /// <summary>
        /// Falls back to the localized MedicineCabinet_NotAvailable text when there is no delivery
        /// address or its Address1 is null.
        /// </summary>
        public string GetScrubbedLocation1()
        {
            string location = SharedLocalization.GetString("MedicineCabinet_NotAvailable");

            if (DeliveryAddress?.Address1 != null)
            {
                location = DeliveryAddress.Address1;
            }

            return location;
        }

        /// <summary>
        /// Checks Address1 just as GetScrubbedLocation1 does, so an address without Address1 shows
        /// the fallback even when city, state and zip are present.
        /// </summary>
        public string GetScrubbedLocation2()
        {
            string location = SharedLocalization.GetString("MedicineCabinet_NotAvailable");

            if (DeliveryAddress?.Address1 != null)
            {
                location = DeliveryAddress.GetCityStateZipDisplayNoLastComma();
            }

            return location;
        }

        /// <summary>
        /// StringEnumConverter writes and reads the enum by member name instead of its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public RxOrderType Type { get; set; }

        private string ProcessedImageName()
        {
            return processedImageName;
        }

        private string ApprovedImageName()
        {
            return "Orders-Approved";
        }

        private string ShippedImageName()
        {
            return shippedImageName;
        }

        private string ReadyToRefillImageNameImageName()
        {
            return readyToRefillImageName;
        }

        private string CancelledImageName()
        {
            return "Order-Cancelled";
        }

        /// <summary>
        /// Checks processed, approved, shipped and ready to refill in turn; any other code,
        /// including null or unknown text, gets "Order-Cancelled".
        /// </summary>
        public string GetStausImageForDisplay()
        {
            if (IsProcessed())
            {
                return ProcessedImageName();
            }
            if (IsApproved())
            {
                return ApprovedImageName();
            }
            if (IsShipped())
            {
                return ShippedImageName();
            }
            if (IsOrderOnFileAndReadyToRefill())
            {
                return ReadyToRefillImageNameImageName();
            }
            return CancelledImageName();
        }

        /// <summary>
        /// Unlike the image method, an unknown or null code yields the empty string rather than a
        /// cancelled label.
        /// </summary>
        public string GetStausCodeForDisplay()
        {
            var statsusForDisplay = string.Empty;
            if (IsProcessed())
            {
                statsusForDisplay = processedAsDisplay;
            }
            else if (IsOrderOnFileAndReadyToRefill())
            {
                statsusForDisplay = readyToRefillAsDisplay;
            }
            else if (IsShipped())
            {
                statsusForDisplay = shippedAsDisplay;
            }
            else if (IsApproved())
            {
                statsusForDisplay = approvedAsDisplay;
            }
            else if (IsCancelled())
            {
                statsusForDisplay = cancelledAsDisplay;
            }
            return statsusForDisplay;
        }

        /// <summary>
        /// The null guard is needed because Equals is called on StatusCode; the == checks in
        /// IsShipped and IsOrderOnFileAndReadyToRefill already return false for null.
        /// </summary>
        private bool IsProcessed()
        {
            if (MissingStatusCode())
            {
                return false;
            }
            return StatusCode.Equals("A") || StatusCode.Equals("B") || StatusCode.Equals("E") || StatusCode.Equals("F");
        }

        private bool MissingStatusCode()
        {
            return StatusCode == null;
        }

        private bool IsOrderOnFileAndReadyToRefill()
        {
            return StatusCode == "P";
        }

        private bool IsShipped()
        {
            return StatusCode == "C";
        }

        private bool IsApproved()
        {
            if (MissingStatusCode())
            {
                return false;
            }
            return StatusCode.Equals("APPROVED_CLOSED") || StatusCode.Equals("APPROVED_WC_CLOSED") || StatusCode.Equals("NEW_RX_RECEIVED_CLOSED") || StatusCode.Equals("NEW_RX_FROM_REFILL_CLOSED") || StatusCode.Equals("NEW_RX_RECEIVED_CLOSED");
        }

        private bool IsCancelled()
        {
            if (MissingStatusCode())
            {
                return false;
            }
            return StatusCode.Equals("PATIENT_CANCELLED") || StatusCode.Equals("PHARMACY_CANCELLED") || StatusCode.Equals("SEE_NEW_REQUEST") || StatusCode.Equals("PRESCRIBER_DENIED_CLOSED") || StatusCode.Equals("MAX_ATTEMPTS_CLOSED") || StatusCode.Equals("UNABLE_TO_CONT_PRSCBR_CLOSED");
        }
    }

    /// <summary>
    /// One line item; GetDescription reads only its MedicineName.
    /// </summary>
    public class RxOrderDetail
    {
        public RxOrderDetail()
        {
        }

        public string MedicineName { get; set; }

        public decimal Amount { get; set; }
    }
}
