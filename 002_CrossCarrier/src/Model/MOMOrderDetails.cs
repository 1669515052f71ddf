/*
 * Describes one order read from JSON as a tree. The order carries its members and its sub-orders,
 * each sub-order carries shipping addresses and shipments, and each shipment carries two lists of
 * tracking entries. Every leaf value is a string, including quantities, amounts, dates and flags,
 * so callers parse them themselves. Keys absent from the payload leave their properties null, and
 * a missing list comes back null rather than empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    /// <summary>
    /// Top of the tree. orderKitQuantity and orderAmount are strings, so comparing them with
    /// sub-order values needs parsing first.
    /// </summary>
    public class MOMOrderDetail
    {
        [JsonProperty(PropertyName = "memberInfo")]
        public List<MemberInfoList> memberInfo { get; set; }
        [JsonProperty(PropertyName = "orderId")]
        public string orderId { get; set; }
        [JsonProperty(PropertyName = "orderConfirmationNumber")]
        public string orderConfirmationNumber { get; set; }
        [JsonProperty(PropertyName = "orderDate")] 
        public string orderDate { get; set; }
        [JsonProperty(PropertyName = "orderNotes")]
        public string orderNotes { get; set; }
        [JsonProperty(PropertyName = "orderKitQuantity")]
        public string orderKitQuantity { get; set; }
        [JsonProperty(PropertyName = "orderAmount")]
        public string orderAmount { get; set; }
        [JsonProperty(PropertyName = "submittedBy")] 
        public string submittedBy { get; set; }
        [JsonProperty(PropertyName = "orderStatus")] 
        public string orderStatus { get; set; }
        [JsonProperty(PropertyName = "subOrders")]
        public List<SubOrders> subOrders { get; set; }    
    }

    /// <summary>
    /// One person attached to an order. Despite the plural name it models a single entry, and the
    /// list itself lives in MOMOrderDetail.memberInfo.
    /// </summary>
    public class MemberInfoList
    {
        [JsonProperty(PropertyName = "employeeId")]
        public string employeeId { get; set; }
        [JsonProperty(PropertyName = "lastName")]
        public string lastName { get; set; }
        [JsonProperty(PropertyName = "phoneNumber")]
        public string phoneNumber { get; set; }
        [JsonProperty(PropertyName = "countryCode")] 
        public string countryCode { get; set; }
        [JsonProperty(PropertyName = "userId")]
        public string userId { get; set; }
        [JsonProperty(PropertyName = "emailAddress")]
        public string emailAddress { get; set; }
        [JsonProperty(PropertyName = "firstName")]
        public string firstName { get; set; }
        [JsonProperty(PropertyName = "memberId")]
        public string memberId { get; set; }
    }

    /// <summary>
    /// A split of the order with its own kit quantity and expected delivery date, both strings. Its
    /// address and shipment lists may each be null when the payload omits them.
    /// </summary>
    public class SubOrders
    {
        [JsonProperty(PropertyName = "subOrderKitQuantity")]
        public string subOrderKitQuantity { get; set; }
        [JsonProperty(PropertyName = "expectedDeliveryDate")]
        public string expectedDeliveryDate { get; set; }
        [JsonProperty(PropertyName = "subOrderId")]
        public string subOrderId { get; set; }
        [JsonProperty(PropertyName = "shippingAddresses")]
        public List<ShippingAddressesList> shippingAddresses { get; set; }
        [JsonProperty(PropertyName = "shipment")]
        public List<ShipmentList> shipment { get; set; }
    }

    /// <summary>
    /// One address of a sub-order. internationalFlag is a string, so the value that marks an
    /// address as international has to be compared as text.
    /// </summary>
    public class ShippingAddressesList
    {
        [JsonProperty(PropertyName = "addressType")]
        public string addressType { get; set; }
        [JsonProperty(PropertyName = "address1")]
        public string address1 { get; set; }
        [JsonProperty(PropertyName = "address2")]
        public string address2 { get; set; }
        [JsonProperty(PropertyName = "city")]
        public string city { get; set; }
        [JsonProperty(PropertyName = "state")]
        public string state { get; set; }
        [JsonProperty(PropertyName = "country")] 
        public string country { get; set; }
        [JsonProperty(PropertyName = "zip")] 
        public string zip { get; set; }
        [JsonProperty(PropertyName = "internationalFlag")] 
        public string internationalFlag { get; set; }
    }

    /// <summary>
    /// One shipment of a sub-order with its kit quantity and two separate tracking lists, read from
    /// the momTracking and babyTrackings keys.
    /// </summary>
    public class ShipmentList
    {
        [JsonProperty(PropertyName = "shipmentId")]
        public string shipmentId { get; set; }
        [JsonProperty(PropertyName = "shipmentKitQuantity")]
        public string shipmentKitQuantity { get; set; }
        [JsonProperty(PropertyName = "momTracking")]
        public List<MomTrackingsList> momTracking { get; set; }
        [JsonProperty(PropertyName = "babyTrackings")]
        public List<BabyTrackingsList> babyTrackings { get; set; }
    }

    /// <summary>
    /// Outbound tracking entry: number, URL and shipping priority.
    /// </summary>
    public class MomTrackingsList
    {
        [JsonProperty(PropertyName = "trackingNumber")]
        public string trackingNumber { get; set; }
        [JsonProperty(PropertyName = "trackingURL")]
        public string trackingURL { get; set; }
        [JsonProperty(PropertyName = "shippingPriority")]
        public string shippingPriority { get; set; }
    }

    /// <summary>
    /// Holds a return tracking number and URL rather than an outbound one, alongside its own
    /// shipping priority.
    /// </summary>
    public class BabyTrackingsList
    {
        [JsonProperty(PropertyName = "shippingPriority")]
        public string shippingPriority { get; set; }
        [JsonProperty(PropertyName = "returnTrackingNumber")]
        public string returnTrackingNumber { get; set; }
        [JsonProperty(PropertyName = "returnTrackingURL")]
        public string returnTrackingURL { get; set; }
    }
}
