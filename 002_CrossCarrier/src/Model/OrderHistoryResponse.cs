using System.Collections.Generic;

namespace CrossCarrier.Model
{
    /// <summary>
    /// The member's pharmacy order history.
    /// </summary>
    public class OrderHistoryResponse
    {
        public List<Orders> orders { get; set; }
        public List<Requests> requests { get; set; }
    }

    public class Orders
    {
        public string orderNumber { get; set; }
        public string orderDate { get; set; }
        public string orderStatusDescription { get; set; }
        public string totalAmount { get; set; }
        public List<OrderItems> orderItems { get; set; }
    }
}
