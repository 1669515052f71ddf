/*
 * Wraps one notification row for the list and the detail screen: the underlying alert or
 * health-information object, its section, and an error marker that turns the row into a NoUnread
 * or APIError placeholder. Only the three annotated properties are serialized to JSON, and Label
 * maps the section to its localized title.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using Newtonsoft.Json;
using Java.Lang;
namespace CrossCarrier.Droid
{
    [JsonObject(MemberSerialization.OptIn)]
    public class NotificationListItemValue : Java.Lang.Object, IHasLabel, System.IComparable<NotificationListItemValue>
    {
        /// <summary>
        /// None marks a real item; placeholder rows set another value and leave notificationItem
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "errorType")]
        public ErrorType ErrorType { get; set; } = ErrorType.None;

        public NotificationListItemValue() {}

        public NotificationListItemValue(object item)
        {
            notificationItem = item;
        }

        public NotificationListItemValue(object item, SectionType inSectionType)
        {
            notificationItem = item;
            SectionType = inSectionType;
        }

        [JsonProperty(PropertyName = "notificationItem")]
        public object notificationItem { get; set; }

        [JsonProperty(PropertyName = "sectionType")]
        public SectionType SectionType { get; set; }

        /// <summary>
        /// Chooses the compare field from this item's section: nbaHoverDesc for health and benefits
        /// items, name otherwise. Both items are cast the same way, so both must wrap the same kind
        /// of object. Ordinal comparison orders by character code, so Zeta sorts before alpha.
        /// </summary>
        int System.IComparable<NotificationListItemValue>.CompareTo(NotificationListItemValue value)
        {
            switch(SectionType)
            {
                case SectionType.NBA:

                    return string.Compare((notificationItem as LeadPromotionExtendedType).nbaHoverDesc, (value.notificationItem as LeadPromotionExtendedType).nbaHoverDesc, StringComparison.Ordinal);

                case SectionType.OON:

                    return string.Compare((notificationItem as LeadPromotionExtendedType).nbaHoverDesc, (value.notificationItem as LeadPromotionExtendedType).nbaHoverDesc, StringComparison.Ordinal);
                default:

                    return string.Compare((notificationItem as PreferenceManagementAlertItem).name, (value.notificationItem as PreferenceManagementAlertItem).name, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Uses the same localization keys as the fragment's section titles, so an item's label
        /// matches its section header; any section other than NBA and OON gets the alert title.
        /// </summary>
        public string Label
        {
            get
            {
                switch(SectionType)
                {
                    case SectionType.NBA:
                        return CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Notification_ViewHealthInformationSectionTitle");

                    case SectionType.OON:
                        return CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Notification_ViewImportantBenefitsInformationSectionTitle");

                    default:
                        return CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Notification_ViewEPMPSectionTitle");
                }
            }
        }

    }
}
