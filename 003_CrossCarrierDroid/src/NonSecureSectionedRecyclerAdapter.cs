/*
 * Binds notification items, grouped by section, into a sectioned RecyclerView. It builds on
 * SectionedRecyclerViewAdapter, which flattens the dictionary into header and cell rows. Headers
 * show the section name and, for three known English section names, a count taken from properties
 * the caller sets. Cells show either an error message or content chosen by SectionType. NBA and
 * OON items are LeadPromotionExtendedType values whose description is split into title and body;
 * EPMP items are PreferenceManagementAlertItem values with a name, description and time.
 */
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using static CrossCarrier.Localizations.Localization;
using CrossCarrier.Model;
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using CrossCarrier.Droid;
namespace CrossCarrier.Droid

{
    public class NonSecureSectionedRecyclerAdapter : SectionedRecyclerViewAdapter<String, NotificationListItemValue>
    {
        private Activity activity;
        /// <summary>
        /// Counts shown in the section headers. The adapter never computes them, so they stay 0
        /// until the caller sets them, and they do not depend on the number of cells.
        /// </summary>
        public int HealthInfoCount { get; set; }
        public int EpmpCount { get; set; }
        public int OONCount { get; set; }

        private Dictionary<String, List<NotificationListItemValue>> dictionary;

        public NonSecureSectionedRecyclerAdapter(Activity inActivity, Dictionary<String, List<NotificationListItemValue>> inTemp) : base(inTemp)
        {
            this.activity = inActivity;
            this.dictionary = inTemp;

        }
        #region Cell + Header Initializer Functions

        public override void OnBindCellViewHolder(RecyclerView.ViewHolder parent, NotificationListItemValue item)
        {
            var itemHolder = parent as NotificationCellViewHolder;
            // Holders are recycled, so a visibility set by an earlier bind persists unless the
            // branch taken now sets it again.
            if (item.ErrorType == ErrorType.None)
            {
                itemHolder.errorMessageTextView.Visibility = ViewStates.Gone;
                itemHolder.notifyTitle.Visibility = ViewStates.Visible;
                itemHolder.notifyDuration.Visibility = ViewStates.Visible;
                itemHolder.readUnreadButton.Visibility = ViewStates.Gone;
                if (item.SectionType == SectionType.NBA)
                {
                    // The event description is split on ':'. The part before the first colon
                    // becomes the title and the next part, trimmed, the description. "Flu shot:
                    // Book today" gives "Flu shot" and "Book today"; text after a second colon is
                    // not shown.
                    var description = ((((item?.notificationItem) as LeadPromotionExtendedType)).nbaEventDesc)?.ToString().Split(':');


                    itemHolder.notifyTitle.Text = description?[0];

                    // With no colon the split yields a single part, so only the title is assigned.
                    if (description?.Length > 1)
                    {
                        itemHolder.notifyDescription.Text = description[1].Trim();
                    }
                    // The start date is turned into text and reparsed by GetDateinMonthandDate,
                    // which throws if that text does not parse.
                    itemHolder.notifyDuration.Text = GetDateinMonthandDate((((item?.notificationItem) as LeadPromotionExtendedType).effectiveDate.startDate).ToString());

                }
                else if (item.SectionType == SectionType.OON)
                {
                    // OON items are read exactly like NBA items, from the same
                    // LeadPromotionExtendedType fields.
                    var description = ((((item?.notificationItem) as LeadPromotionExtendedType)).nbaEventDesc)?.ToString().Split(':');


                    itemHolder.notifyTitle.Text = description?[0];

                    if (description?.Length > 1)
                    {
                        itemHolder.notifyDescription.Text = description[1].Trim();
                    }
                    itemHolder.notifyDuration.Text = GetDateinMonthandDate((((item?.notificationItem) as LeadPromotionExtendedType).effectiveDate.startDate).ToString());
                }
                else if (item.SectionType == SectionType.EPMP)
                {
                    itemHolder.buttonLayout.Visibility = ViewStates.Visible;
                    itemHolder.readUnreadButton.Visibility = ViewStates.Visible;
                    // Only EPMP cells show the read/unread button. Its background is an orange
                    // shape built by DrawableUtils from a 6 dp value converted to pixels.
                    itemHolder.readUnreadButton.Background = DrawableUtils.GenerateShape((int)Color.Orange, (int)Color.Orange, DisplayUtils.DpToPixels(6, activity));
                    itemHolder.notifyTitle.Text = (item.notificationItem as  PreferenceManagementAlertItem).name;
                    itemHolder.notifyDescription.Text = (item?.notificationItem as PreferenceManagementAlertItem).description;
                    // The time is formatted with the invariant culture on a 12-hour clock, so
                    // 14:05 becomes "02:05 PM".
                    itemHolder.notifyDuration.Text = (item.notificationItem as PreferenceManagementAlertItem).timetamp.ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                }



            }
            else if (item.ErrorType == ErrorType.NoUnread)
            {
                // NoUnread and APIError cells differ only in their message: the title and duration
                // are hidden and the error text is shown.
                itemHolder.errorMessageTextView.Text = SharedLocalization.GetString("Notification_ViewHealthInformationNoMessages");
                itemHolder.errorMessageTextView.Visibility = ViewStates.Visible;

                itemHolder.buttonLayout.Visibility = ViewStates.Gone;
                itemHolder.notifyTitle.Visibility = ViewStates.Gone;
                itemHolder.notifyDuration.Visibility = ViewStates.Gone;
                itemHolder.notifyDescription.Visibility = ViewStates.Visible;
            }
            else if (item.ErrorType == ErrorType.APIError)
            {
                itemHolder.errorMessageTextView.Text = SharedLocalization.GetString("Common_TechnicalDifficulties");
                itemHolder.errorMessageTextView.Visibility = ViewStates.Visible;
                itemHolder.buttonLayout.Visibility = ViewStates.Gone;
                itemHolder.notifyTitle.Visibility = ViewStates.Gone;
                itemHolder.notifyDuration.Visibility = ViewStates.Gone;
                itemHolder.notifyDescription.Visibility = ViewStates.Visible;
            }


        }

        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder parent, String item, int numItemsInSection)
        {
            var itemHolder = parent as HeaderViewHolder;
            itemHolder.sectionNameTextView.Text = item;




            // Counts are matched by exact English section text, so any other header text leaves
            // the count button with its previous text.
            if (item == "Health Information For You")
            {
                itemHolder.sectionCountButton.Text = HealthInfoCount.ToString();
            }
            else if (item == "Communication Preferences")
            {
                itemHolder.sectionCountButton.Text = EpmpCount.ToString();
            }
            else if (item == "Important Benefits Information")
            {
                itemHolder.sectionCountButton.Text = OONCount.ToString();
            }

        }

        public override RecyclerView.ViewHolder OnCreateCellViewHolder(Android.Views.ViewGroup parent)
        {
            // Cell and header holders come from separate layouts. Inflating with attachToRoot
            // false lets RecyclerView attach the view itself.
            View itemView = LayoutInflater.From(parent.Context).
                    Inflate(Resource.Layout.notification_list_item, parent, false);
            return new NotificationCellViewHolder(itemView);
        }

        public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
        {
            View itemView = LayoutInflater.From(parent.Context).
                    Inflate(Resource.Layout.notification_list_header_item, parent, false);
            return new HeaderViewHolder(itemView);

        }

        #endregion



        #region Local Usage Functions

        public string GetDateinMonthandDate(string str)
        {
            // Parses with Convert.ToDateTime under the current culture and returns an abbreviated
            // month and a two-digit day, such as "Mar 05".
            return Convert.ToDateTime(str).ToString("MMM dd");
        }
        #endregion


        public class HeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView sectionNameTextView { get; set; }
            public Button sectionCountButton { get; set; }
            public HeaderViewHolder(View itemView) : base(itemView)
            {
                sectionNameTextView = itemView.FindViewById<TextView>(Resource.Id.NotifySectionHeaderTextview);
                sectionCountButton = itemView.FindViewById<Button>(Resource.Id.NotifySectionCountButton);
            }
        }

        

        public class NotificationCellViewHolder : RecyclerView.ViewHolder
        {
            public Button readUnreadButton;
            public LinearLayout buttonLayout;
            public TextView notifyTitle, notifyDescription, notifyDuration, errorMessageTextView;

            /// <summary>
            /// Brand colours are read once per holder at creation and applied to the text views in
            /// the constructor.
            /// </summary>
            private Color primaryColor = BrandManager.GetFontColor();
            private Color secondaryColor = BrandManager.GetSecondaryFontColor();

            public NotificationCellViewHolder(View itemView) : base(itemView)
            {

                readUnreadButton = itemView.FindViewById<Button>(Resource.Id.NotifyCellReadUnreadButton);
                buttonLayout = itemView.FindViewById<LinearLayout>(Resource.Id.NotificationCellButtonLayout);

                notifyTitle = itemView.FindViewById<TextView>(Resource.Id.NotifyCellTitleTextView);
                notifyDescription = itemView.FindViewById<TextView>(Resource.Id.NotifyCellDescriptionTextView);
                notifyDuration = itemView.FindViewById<TextView>(Resource.Id.NotifyCellDurationTextView);
                errorMessageTextView = itemView.FindViewById<TextView>(Resource.Id.ErrorMessageTextView);

                notifyTitle.SetTextColor(primaryColor);
                notifyDescription.SetTextColor(secondaryColor);
                notifyDuration.SetTextColor(secondaryColor);



            }
        }

    }
}
