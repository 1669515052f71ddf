/*
 * Wraps one prescription for a grouped list, naming its group from the prescription's status code
 * and ordering items by their display state.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using static CrossCarrier.Localizations.Localization;
using CrossCarrier.Model;
using Java.Lang;
using System.Text;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Derives from Java.Lang.Object so an instance can be handed to Android APIs that take Java
    /// objects.
    /// </summary>
    class ListItemValue : Java.Lang.Object, IHasLabel, IComparable<ListItemValue>
    {
        public ListItemValue(PrescriptionList presc)
        {
            PrescItem = presc;
        }

        /// <summary>
        /// Status R gives the ready-to-refill heading, N ready-to-renew, T enroll-in-home-delivery,
        /// and any other code, null included, the all-other-medication heading; the text is
        /// localized, so grouping follows the translated string.
        /// </summary>
        public string Label
        {
            get
            {
                if(PrescItem.status == "R")
                {
                    return SharedLocalization.GetString("MedicineCabinet_ReadyRefill");
                }
                else if(PrescItem.status == "N")
                {
                    return SharedLocalization.GetString("MedicineCabinet_ReadyToRenew");
                }
                else if(PrescItem.status == "T")
                {
                    return SharedLocalization.GetString("MedicineCabinet_EnrollInHomeDelivery");
                }
                return SharedLocalization.GetString("MedicineCabinet_AllOtherMedication");
            }
        }

        public PrescriptionList PrescItem { get; private set; }

        /// <summary>
        /// Explicit implementation, reachable only through IComparable&lt;ListItemValue&gt;;
        /// ordering follows GetPrescriptionStateTypeForDisplay, not the label, and a null argument
        /// throws.
        /// </summary>
        int IComparable<ListItemValue>.CompareTo(ListItemValue value)
        {
            return PrescItem.GetPrescriptionStateTypeForDisplay().CompareTo(value.PrescItem.GetPrescriptionStateTypeForDisplay());
        }
     }
}
