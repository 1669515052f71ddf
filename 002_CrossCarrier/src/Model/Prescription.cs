/*
 * Describes one prescription with its prescriber, pharmacy, refill and renewal counts, cost and
 * dates, and maps its state to a short action label.
 */
namespace CrossCarrier.Model
{
	using System;
	using Newtonsoft.Json;
	using CrossCarrier.Enums;

    public class Prescription
    {
        public Prescription()
        {

        }

        public string ID { get; set; }
        public string MedicationName { get; set; }

        public long RxNumber { get; set; }
        public Provider Prescriber { get; set; }
        public Pharmacy Pharmacy { get; set; }
        public string Quantity { get; set; }
        public string Dosage { get; set; }
        public int NumberOfRefills { get; set; }
        public int NumberOfRenewals { get; set; }
        public decimal CostForRefill { get; set; }
        public DateTime ExpirationDate { get; set; }
        public DateTime LastFilled { get; set; }

        /// <summary>
        /// Has no StringEnumConverter, unlike the other enums in this model, so Newtonsoft writes
        /// it as a number by default.
        /// </summary>
        public PrescriptionStateType State { get; set; }


        /// <summary>
        /// Refill gives "REFILL", Renewal gives "RENEW" and MailOrderCandidate gives "ENROLL"; any
        /// other state gives an empty string.
        /// </summary>
        public string GetPrescriptionStateTypeForDisplay()
        {
            if (State == PrescriptionStateType.Refill)
            {
                return "REFILL";
            }

            if (State == PrescriptionStateType.Renewal)
            {
                return "RENEW";
            }

            if (State == PrescriptionStateType.MailOrderCandidate)
            {
                return "ENROLL";
            }

            return "";
        }
    }
}
