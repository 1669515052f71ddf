/*
 * Holds a prescription lookup reply: three counts and the list of PrescriptionList entries.
 * SortPrescriptionsByNameAndSortCode reorders that list in place by status and then by name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace CrossCarrier.Model
{
    public class PrescriptionResponse
    {

        /// <summary>
        /// Higher values sort first: refill, then renew, then enroll.
        /// </summary>
        public const int RefillSortCode = 3;
        public const int RenewSortCode = 2;
        public const int EnrollSortCode = 1;

        [JsonProperty(PropertyName = "refillableCount")]
        public int refillableCount { get; set; }
        [JsonProperty(PropertyName = "renewableCount")]
        public int renewableCount { get; set; }
        [JsonProperty(PropertyName = "transferableCount")]
        public int transferableCount { get; set; }
        [JsonProperty(PropertyName = "prescriptions")]
        public List<PrescriptionList> prescriptions { get; set; }

        /// <summary>
        /// prescriptions must be non-null. Each refill, renew or enroll entry gets its sort code,
        /// and any other entry keeps its deserialized statusSortCode. Because OrderByDescending is
        /// a stable sort, the alphabetical order from the first pass survives within each code. For
        /// example, refills "B" and "A" plus a renewal "C" end up as A, B, C.
        /// </summary>
        public void SortPrescriptionsByNameAndSortCode()
        {
            foreach (var prescription in prescriptions)
            {
                if (prescription.IsRefill())
                {
                    prescription.statusSortCode = RefillSortCode;
                }
                else if (prescription.IsRenew())
                {
                    prescription.statusSortCode = RenewSortCode;
                }
                else if (prescription.IsEnroll())
                {
                    prescription.statusSortCode = EnrollSortCode;
                }
            }

            prescriptions =
                prescriptions
                    .OrderBy(o => o.prescriptionName)
                    .ToList()
                    .OrderByDescending(o => o.statusSortCode)
                    .ToList();
        }
    }
}
