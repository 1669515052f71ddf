namespace CrossCarrier.Model
{
    /// <summary>
    /// The answer to a prescriptions order: one order per kind of prescription (refill "R", renew "N",
    /// transfer/enroll "T"); a kind that was ordered and has no order number failed.
    /// </summary>
    public class PrescriptionsOrderResponse
    {
        public PrescriptionOrderDetails refillOrderDetails { get; set; }
        public PrescriptionOrderDetails renewOrderDetails { get; set; }
        public PrescriptionOrderDetails transferOrderDetails { get; set; }
        public string status { get; set; }

        public bool HasRefillError()
        {
            return string.IsNullOrEmpty(refillOrderDetails?.orderNumber);
        }

        public bool HasRenewError()
        {
            return string.IsNullOrEmpty(renewOrderDetails?.orderNumber);
        }

        public bool HasEnrollError()
        {
            return string.IsNullOrEmpty(transferOrderDetails?.orderNumber);
        }
    }

    public class PrescriptionOrderDetails
    {
        public string orderNumber { get; set; }
    }
}
