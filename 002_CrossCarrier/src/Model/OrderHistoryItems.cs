using System.Collections.Generic;

namespace CrossCarrier.Model
{
    /// <summary>
    /// A prescription request of the member's pharmacy order history (a renewal or enrollment not yet shipped as an order).
    /// </summary>
    public class Requests
    {
        public string requestNumber { get; set; }
        public string requestDate { get; set; }
        public string totalAmount { get; set; }
        public List<RequestItems> requestItems { get; set; }
    }

    /// <summary>
    /// One medication line of a pharmacy order.
    /// </summary>
    public class OrderItems
    {
        public string productLabelName { get; set; }
        public double amount { get; set; }
    }

    /// <summary>
    /// One medication line of a pharmacy request.
    /// </summary>
    public class RequestItems
    {
        public string drugDescription { get; set; }
        public double amount { get; set; }
    }
}
