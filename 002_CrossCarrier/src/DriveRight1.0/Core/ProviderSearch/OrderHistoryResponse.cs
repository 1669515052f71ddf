using System.Collections.Generic;

namespace CrossCarrier.Model
{
    /// <summary>
    /// The member's pharmacy order history.
    /// </summary>
    public class OrderHistoryResponse
    {
        public List<Orders> orders { get; set; }
    }

    public class Orders
    {
    }
}
