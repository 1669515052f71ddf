/*
 * Static helpers for a medication drawer. One maps an order-status code to the text, color, image
 * and accessibility strings of a three-step progress display. The others group prescriptions into
 * keyed lists, flatten such groupings back into one list, total their costs, and pick out the
 * names of prescriptions whose category failed while another succeeded. No state is kept between
 * calls. The only shared data are the two public arrays, which the status method and
 * categorizeSelectedPrescriptionList read by position, so the order of their entries matters to
 * those methods. CategorizePrescriptions and the failure check both branch on the same IsRefill,
 * IsRenew and IsEnroll predicates of PrescriptionList.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;

namespace CrossCarrier.Utilities
{
    public static class MedicationDrawerUtilities
    {
        #region Implementation

        /// <summary>
        /// Keys used by categorizeSelectedPrescriptionList, indexed 0 to 3 in the same order as the
        /// status letters it tests, so index 0 keys the items whose status is "R". The array is
        /// public and its entries can be reassigned, which changes the keys every later call
        /// produces.
        /// </summary>
        public static string[] prescriptionCategories = new[] {
            "R",
            "N",
            "T",
            "O"
        };

        /// <summary>
        /// CategorizeRxOrderStatusDetails compares against these entries by index (0 to 17), not by
        /// value. Inserting, removing or reordering an entry shifts which codes reach which branch.
        /// Indexes 6 to 10 and 11 to 17 form the two multi-code groups tested below.
        /// </summary>
        public static string[] orderStatusCodes = new[] {
            "A", "B", "C", "E", "F", "P",
            "APPROVED_CLOSED",
            "APPROVED_WC_CLOSED",
            "NEW_RX_RECEIVED_CLOSED",
            "NEW_RX_FROM_REFILL_CLOSED",
            "NEW_RX_RECEIVED_CLOSED",
            "PATIENT_CANCELLED",
            "PHARMACY_CANCELLED",
            "SEE_NEW_REQUEST",
            "PRESCRIBER_DENIED_CLOSED",
            "MAX_ATTEMPTS_CLOSED",
            "MAX_ATTEMPTS_CLOSED",
            "UNABLE_TO_CONT_PRSCBR_CLOSED"
        };
        /// <summary>
        /// Builds the display state for three steps: placed, in progress and shipped. The first
        /// branch whose codes match wins, and an unmatched code falls to the gray, all-off default.
        /// string.Equals is ordinal and case sensitive, so "a" reaches the default. A null code
        /// throws NullReferenceException at the first Equals call.
        /// </summary>
        public static OrderStatus CategorizeRxOrderStatusDetails(string orderStatusCode)
        {
            // A new object is created on every call, so a caller may change the result without
            // affecting later calls.
            var rxOrderStatusItem = new OrderStatus();

            // Codes at indexes 0, 1, 3 and 4 ("A", "B", "E", "F") light the first two steps blue
            // and on, and leave the shipped step gray and off.
            if (orderStatusCode.Equals(orderStatusCodes[0]) ||
                orderStatusCode.Equals(orderStatusCodes[1]) ||
                orderStatusCode.Equals(orderStatusCodes[3]) ||
                orderStatusCode.Equals(orderStatusCodes[4]))
            {
                rxOrderStatusItem.PlaceOrderText = OrderStatusText.Placed.ToString();
                rxOrderStatusItem.InProgressOrderText = OrderStatusText.Processed.ToString();
                rxOrderStatusItem.ApprovedOrderText = OrderStatusText.Shipped.ToString();

                rxOrderStatusItem.PlaceOrderColor = OrderStatusTypes.Blue.ToString();
                rxOrderStatusItem.InProgressOrderColor = OrderStatusTypes.Blue.ToString();
                rxOrderStatusItem.ApprovedOrderColor = OrderStatusTypes.Gray.ToString();

                rxOrderStatusItem.PlaceOrderImage = OrderStatusImages.Placed_On.ToString();
                rxOrderStatusItem.InProgressOrderImage = OrderStatusImages.Processed_On.ToString();
                rxOrderStatusItem.ApprovedOrderImage = OrderStatusImages.Shipped_Off.ToString();

                rxOrderStatusItem.PlaceOrderTextAccessibility = "Order has been Placed";
                rxOrderStatusItem.InProgressOrderTextAccessibility = "Order has been Processed";
                rxOrderStatusItem.ApprovedOrderTextAccessibility = "Order has not been Shipped";
            }
            else if (orderStatusCode.Equals(orderStatusCodes[5]))
            {
                // Reached only for index 5 ("P"). Every step is gray with its off image, yet the
                // placed accessibility text still says the order was placed.
                rxOrderStatusItem.PlaceOrderText = OrderStatusText.Placed.ToString();
                rxOrderStatusItem.InProgressOrderText = OrderStatusText.Processed.ToString();
                rxOrderStatusItem.ApprovedOrderText = OrderStatusText.Shipped.ToString();

                rxOrderStatusItem.PlaceOrderColor = OrderStatusTypes.Gray.ToString();
                rxOrderStatusItem.InProgressOrderColor = OrderStatusTypes.Gray.ToString();
                rxOrderStatusItem.ApprovedOrderColor = OrderStatusTypes.Gray.ToString();

                rxOrderStatusItem.PlaceOrderImage = OrderStatusImages.Placed_Off.ToString();
                rxOrderStatusItem.InProgressOrderImage = OrderStatusImages.Processed_Off.ToString();
                rxOrderStatusItem.ApprovedOrderImage = OrderStatusImages.Shipped_Off.ToString();

                rxOrderStatusItem.PlaceOrderTextAccessibility = "Order has been Placed";
                rxOrderStatusItem.InProgressOrderTextAccessibility = "Order not has not been Processed";
                rxOrderStatusItem.ApprovedOrderTextAccessibility = "Order has not been Shipped";
            }
            else if (orderStatusCode.Equals(orderStatusCodes[2]))
            {
                // Index 2 ("C") is the only single code that lights all three steps, including the
                // shipped image, in blue.
                rxOrderStatusItem.PlaceOrderText = OrderStatusText.Placed.ToString();
                rxOrderStatusItem.InProgressOrderText = OrderStatusText.Processed.ToString();
                rxOrderStatusItem.ApprovedOrderText = OrderStatusText.Shipped.ToString();

                rxOrderStatusItem.PlaceOrderColor = OrderStatusTypes.Blue.ToString();
                rxOrderStatusItem.InProgressOrderColor = OrderStatusTypes.Blue.ToString();
                rxOrderStatusItem.ApprovedOrderColor = OrderStatusTypes.Blue.ToString();

                rxOrderStatusItem.PlaceOrderImage = OrderStatusImages.Placed_On.ToString();
                rxOrderStatusItem.InProgressOrderImage = OrderStatusImages.Processed_On.ToString();
                rxOrderStatusItem.ApprovedOrderImage = OrderStatusImages.Shipped_On.ToString();

                rxOrderStatusItem.PlaceOrderTextAccessibility = "Order has been Placed";
                rxOrderStatusItem.InProgressOrderTextAccessibility = "Order has been Processed";
                rxOrderStatusItem.ApprovedOrderTextAccessibility = "Order has been Shipped";
            }
            else if (orderStatusCode.Equals(orderStatusCodes[6]) || 
                orderStatusCode.Equals(orderStatusCodes[7]) ||
                orderStatusCode.Equals(orderStatusCodes[8]) ||
                orderStatusCode.Equals(orderStatusCodes[9]) ||
                orderStatusCode.Equals(orderStatusCodes[10]))
            {
                // Indexes 6 to 10 get the same colors and images as index 2, all blue and on. The
                // middle label changes to InProgress, and the shipped accessibility text still
                // reports not shipped.
                rxOrderStatusItem.PlaceOrderText = OrderStatusText.Placed.ToString();
                rxOrderStatusItem.InProgressOrderText = OrderStatusText.InProgress.ToString();
                rxOrderStatusItem.ApprovedOrderText = OrderStatusText.Shipped.ToString();

                rxOrderStatusItem.PlaceOrderColor = OrderStatusTypes.Blue.ToString();
                rxOrderStatusItem.InProgressOrderColor = OrderStatusTypes.Blue.ToString();
                rxOrderStatusItem.ApprovedOrderColor = OrderStatusTypes.Blue.ToString();

                rxOrderStatusItem.PlaceOrderImage = OrderStatusImages.Placed_On.ToString();
                rxOrderStatusItem.InProgressOrderImage = OrderStatusImages.Processed_On.ToString();
                rxOrderStatusItem.ApprovedOrderImage = OrderStatusImages.Shipped_On.ToString();

                rxOrderStatusItem.PlaceOrderTextAccessibility = "Order has been Placed";
                rxOrderStatusItem.InProgressOrderTextAccessibility = "Order has been Processed";
                rxOrderStatusItem.ApprovedOrderTextAccessibility = "Order has not been Shipped";
            }
            else if (orderStatusCode.Equals(orderStatusCodes[11]) ||
				orderStatusCode.Equals(orderStatusCodes[12]) ||
                orderStatusCode.Equals(orderStatusCodes[13]) ||
                orderStatusCode.Equals(orderStatusCodes[14]) ||
                orderStatusCode.Equals(orderStatusCodes[15]) ||
                orderStatusCode.Equals(orderStatusCodes[16]) ||
                orderStatusCode.Equals(orderStatusCodes[17]))
            {
                // Indexes 11 to 17 turn the middle step red with the InProcess_Red image and leave
                // the shipped step gray and off. The placed step stays blue.
                rxOrderStatusItem.PlaceOrderText = OrderStatusText.Placed.ToString();
                rxOrderStatusItem.InProgressOrderText = OrderStatusText.InProgress.ToString();
                rxOrderStatusItem.ApprovedOrderText = OrderStatusText.Shipped.ToString();

                rxOrderStatusItem.PlaceOrderColor = OrderStatusTypes.Blue.ToString();
                rxOrderStatusItem.InProgressOrderColor = OrderStatusTypes.Red.ToString();
                rxOrderStatusItem.ApprovedOrderColor = OrderStatusTypes.Gray.ToString();

                rxOrderStatusItem.PlaceOrderImage = OrderStatusImages.Placed_On.ToString();
                rxOrderStatusItem.InProgressOrderImage = OrderStatusImages.InProcess_Red.ToString();
                rxOrderStatusItem.ApprovedOrderImage = OrderStatusImages.Shipped_Off.ToString();

                rxOrderStatusItem.PlaceOrderTextAccessibility = "Order has been Placed";
                rxOrderStatusItem.InProgressOrderTextAccessibility = "Order is not in Process";
                rxOrderStatusItem.ApprovedOrderTextAccessibility = "Order has not been Shipped";
            }
            else
            {
                // Any code not listed above ends up here: all steps are gray and off, and all
                // three accessibility strings share the one localized Common_Unknown text.
                rxOrderStatusItem.PlaceOrderText = OrderStatusText.Placed.ToString();
                rxOrderStatusItem.InProgressOrderText = OrderStatusText.Processed.ToString();
                rxOrderStatusItem.ApprovedOrderText = OrderStatusText.Shipped.ToString();

                rxOrderStatusItem.PlaceOrderColor = OrderStatusTypes.Gray.ToString();
                rxOrderStatusItem.InProgressOrderColor = OrderStatusTypes.Gray.ToString();
                rxOrderStatusItem.ApprovedOrderColor = OrderStatusTypes.Gray.ToString();

                rxOrderStatusItem.PlaceOrderImage = OrderStatusImages.Placed_Off.ToString();
                rxOrderStatusItem.InProgressOrderImage = OrderStatusImages.Processed_Off.ToString();
                rxOrderStatusItem.ApprovedOrderImage = OrderStatusImages.Shipped_Off.ToString();

                rxOrderStatusItem.PlaceOrderTextAccessibility = rxOrderStatusItem.InProgressOrderTextAccessibility =
                    rxOrderStatusItem.ApprovedOrderTextAccessibility = Localization.SharedLocalization.GetString("Common_Unknown");
            }

            return rxOrderStatusItem;
        }

        /// <summary>
        /// Function to categorize selected medication list based on status.
        /// </summary>
        /// <param name="selectedPrescriptionList">Selected prescription list.</param>
        /// <returns>Return value dictionary.</returns>
        public static Dictionary<string, List<PrescriptionList>> categorizeSelectedPrescriptionList(
            List<PrescriptionList> selectedPrescriptionList
        )
        {
            // Groups the items by exact, case-sensitive match of status against the four letters.
            // Items with any other status, including null, are left out of the result. A null
            // input list throws when the foreach starts.
            var categorizedSelectedPrescriptionList = new Dictionary<string, List<PrescriptionList>>();
            var refillPrescriptionList = new List<PrescriptionList>();
            var renewPrescriptionList = new List<PrescriptionList>();
            var transferPrescriptionList = new List<PrescriptionList>();
            var retailPrescriptionList = new List<PrescriptionList>();

            foreach (PrescriptionList selectedPrescription in selectedPrescriptionList)
            {
                // The letters tested here must stay in step with prescriptionCategories, because
                // the keys are taken from that array by position rather than from these literals.
                if (selectedPrescription.status == "R")
                {	//Add to refill dictionary    
                    refillPrescriptionList.Add(selectedPrescription);
                }
                else if (selectedPrescription.status == "N")
                {	//Add to renew dictionary	
                    renewPrescriptionList.Add(selectedPrescription);
                }
                else if (selectedPrescription.status == "T")
                {	//Add to transfer dictionary	
                    transferPrescriptionList.Add(selectedPrescription);
                }
                else if (selectedPrescription.status == "O")
                {	//Add to retail dictionary	
                    retailPrescriptionList.Add(selectedPrescription);
                }
            }

            //Initialize categorizedSelectedPrescriptionList dictionary
            if (refillPrescriptionList.Count > 0)
            {
                // A key is added only for a non-empty bucket, so callers must check ContainsKey or
                // use TryGetValue rather than assume all four keys exist. For example, items with
                // statuses "R", "O" and "X" produce keys "R" and "O" only. The stored lists are
                // the same instances that were filled above.
                categorizedSelectedPrescriptionList.Add(prescriptionCategories[0], refillPrescriptionList);
            }
            if (renewPrescriptionList.Count > 0)
            {
                categorizedSelectedPrescriptionList.Add(prescriptionCategories[1], renewPrescriptionList);
            }
            if (transferPrescriptionList.Count > 0)
            {
                categorizedSelectedPrescriptionList.Add(prescriptionCategories[2], transferPrescriptionList);
            }
            if (retailPrescriptionList.Count > 0)
            {
                categorizedSelectedPrescriptionList.Add(prescriptionCategories[3], retailPrescriptionList);
            }

            return categorizedSelectedPrescriptionList;
        }

        /// <summary>
        /// Function to calculate the TotalCost of medication.
        /// </summary>
        /// <param name="medicationList">Medication List</param>
        /// <returns>Total cost of Medications.</returns>
        public static decimal calculateTotalCost(List<Prescription> medicationList)
        {
            // Adds up only positive CostForRefill values. Zero and negative values are skipped
            // rather than subtracted, and an empty list yields 0. Example: costs 10.50, 0, -2 and
            // 4.25 give 14.75.
            decimal totalCost = 0.0m;
            foreach (Prescription medication in medicationList)
            {
                if (medication.CostForRefill > 0.0m)
                {
                    totalCost = totalCost + medication.CostForRefill;
                }
            }
            return totalCost;
        }

        /// <summary>
        /// Function to calculate the TotalCost of medication.
        /// </summary>
        /// <param name="medicationList">Medication List</param>
        /// <returns>Total cost.</returns>
        public static string calculateTotalCost(List<PrescriptionList> medicationList)
        {
            // Unlike the Prescription overload, this one parses string copays and returns display
            // text, not a number.
            decimal totalCost = 0.0m;
            decimal currentCost = 0.0m;
            foreach (PrescriptionList medication in medicationList)
            {
                // A single unusable copay makes the whole total unavailable. An empty, null
                // (TryParse returns false), non-numeric or zero copay returns the localized
                // price-not-available text at once and skips the remaining items. Parsing uses the
                // invariant culture with NumberStyles.Number, so "1,234.50" reads as 1234.50
                // whatever the device locale.
                if ((medication.copay == string.Empty) || !decimal.TryParse(medication.copay, NumberStyles.Number, CultureInfo.InvariantCulture, out currentCost) || (currentCost == 0.0m))
                {
                    return Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA");
                }
                else
                {
                    // A negative copay parses as nonzero and so passes the check above, but it is
                    // not added. Copays "5.00", "-1" and "2.50" give 7.50.
                    if (currentCost > 0.0m)
                    {
                        totalCost = totalCost + currentCost;
                    }
                }
            }

            // An empty list never enters the loop, so it formats a total of 0 instead of returning
            // the not-available text. A null from the formatter becomes an empty string.
            string costString = Format.AsCurrency(totalCost);
            return costString ?? "";
        }

        public static Dictionary<string, List<PrescriptionList>> CategorizePrescriptions(List<PrescriptionList> prescriptionList)
        {
            // Works like categorizeSelectedPrescriptionList but is driven by the PrescriptionList
            // predicates instead of the status letter, and its keys are fixed English labels
            // rather than entries of prescriptionCategories.
            var categorizedPrescriptionList = new Dictionary<string, List<PrescriptionList>>();
            var refillPrescriptionList = new List<PrescriptionList>();
            var renewPrescriptionList = new List<PrescriptionList>();
            var transferPrescriptionList = new List<PrescriptionList>();
            var retailPrescriptionList = new List<PrescriptionList>();

            // The else-if chain puts each prescription in exactly one bucket: the first predicate
            // it satisfies, in the order refill, renew, enroll, retail. A prescription that
            // satisfies none is dropped.
            foreach (PrescriptionList prescription in prescriptionList)
            {
                //Add to refill dictionary	
                if (prescription.IsRefill())
                {
                    refillPrescriptionList.Add(prescription);
                }
                //else add to renewal dictionary
                else if (prescription.IsRenew())
                {
                    renewPrescriptionList.Add(prescription);
                }
                //else add to transfer dictionary
                else if (prescription.IsEnroll())
                {
                    transferPrescriptionList.Add(prescription);
                }
                else if (prescription.IsRetail())
                {
                    retailPrescriptionList.Add(prescription);
                }
            }

            //Initialize categorizedPrescriptionList dictionary
            if (refillPrescriptionList.Count > 0)
            {
                // Keys are added only for non-empty buckets, in the order Refills, Renewals,
                // Transfer to mail order, Retail. The enroll bucket is stored under the transfer
                // label.
                categorizedPrescriptionList.Add("Refills",
                    refillPrescriptionList);
            }
            if (renewPrescriptionList.Count > 0)
            {
                categorizedPrescriptionList.Add("Renewals",
                    renewPrescriptionList);
            }
            if (transferPrescriptionList.Count > 0)
            {
                categorizedPrescriptionList.Add("Transfer to mail order",
                    transferPrescriptionList);
            }
            if (retailPrescriptionList.Count > 0)
            {
                categorizedPrescriptionList.Add("Retail",
                    retailPrescriptionList);
            }

            return categorizedPrescriptionList;
        }

        /// <summary>
        /// Function to get all prescriptions from the rxitems dictionary.
        /// </summary>
        /// <param name="rxItems">dictionary of prescriptions</param>
        public static List<PrescriptionList> GetAllPrescriptions(Dictionary<string, List<PrescriptionList>> rxItems)
        {
            // Joins the lists in the dictionary's key enumeration order. The returned list is new,
            // so adding to or removing from it leaves rxItems' lists unchanged, though the
            // elements are the same objects. A null list value makes AddRange throw
            // ArgumentNullException.
            var allPrescriptions = new List<PrescriptionList>();

            foreach (var rx in rxItems.Keys)
            {
                allPrescriptions.AddRange(rxItems[rx]);
            }

            return allPrescriptions;
        }

        /// <summary>
        /// Function to check and show partial failure medications.
        /// </summary>
        /// <param name="rxPrescription">Prescriptions</param>
        /// <param name="prescriptionsOrderResponse">Prescriptions order response</param>
        public static List<string> CheckAndReturnPartialFailureMedicationNames(List<PrescriptionList> rxPrescription, PrescriptionsOrderResponse prescriptionsOrderResponse)
        {
            // Retail prescriptions play no part here. Only the refill, renew and enroll categories
            // count, and each is present when any item satisfies its predicate.
            var partialFailureMedications = new List<string>();

            //Partial failure happens only if there is atleast 2 prescription orders
            var prescriptionHasRefillOrders = rxPrescription.Any(x => x.IsRefill());
            var prescriptionHasRenewOrders = rxPrescription.Any(x => x.IsRenew());
            var prescriptionHasEnrollOrders = rxPrescription.Any(x => x.IsEnroll());

            // The four alternatives amount to "at least two of the three categories are present."
            // With only one category, the outcome cannot be partial, so the empty list is returned
            // at the end.
            if ((prescriptionHasRefillOrders && prescriptionHasRenewOrders &&
                prescriptionHasEnrollOrders) || (prescriptionHasRefillOrders && prescriptionHasRenewOrders) || (
                    prescriptionHasRenewOrders && prescriptionHasEnrollOrders) ||
                (prescriptionHasRefillOrders && prescriptionHasEnrollOrders))
            {
                //If all the categories are not successful, dont check for failure medications
                if ((!prescriptionHasRefillOrders || prescriptionsOrderResponse.HasRefillError()) &&
                    (!prescriptionHasRenewOrders || prescriptionsOrderResponse.HasRenewError()) &&
                    (!prescriptionHasEnrollOrders || prescriptionsOrderResponse.HasEnrollError()))
                {
                    // Every category present reported an error, so the order failed outright
                    // rather than partly and no names are returned. For example, refill and renew
                    // both present and both failing gives an empty list.
                    return partialFailureMedications;
                }

                // From here on, at least one present category succeeded. The names of every item
                // in each failed category are collected in the category order refill, renew,
                // enroll and in list order within each category, and duplicate names are kept.
                // Example: refill items A and B fail while renew item C succeeds, giving [A, B].
                if (prescriptionHasRefillOrders && prescriptionsOrderResponse.HasRefillError())
                {
                    var refill = rxPrescription.Select(x => x).Where(x => x.IsRefill()).ToList()?.Select(c => c.prescriptionName).ToList();
                    if (refill.Count > 0)
                    {
                        partialFailureMedications.AddRange(refill);
                    }
                }

                if (prescriptionHasRenewOrders && prescriptionsOrderResponse.HasRenewError())
                {
                    var renew = rxPrescription.Select(x => x).Where(x => x.IsRenew()).ToList()?.Select(c => c.prescriptionName).ToList();
                    if (renew.Count > 0)
                    {
                        partialFailureMedications.AddRange(renew);
                    }
                }

                if (prescriptionHasEnrollOrders && prescriptionsOrderResponse.HasEnrollError())
                {
                    var enroll = rxPrescription.Select(x => x).Where(x => x.IsEnroll()).ToList()?.Select(c => c.prescriptionName).ToList();
                    if (enroll.Count > 0)
                    {
                        partialFailureMedications.AddRange(enroll);
                    }
                }
            }

            return partialFailureMedications;
        }
        #endregion

    }
}
