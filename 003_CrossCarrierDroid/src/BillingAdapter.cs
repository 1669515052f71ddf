/*
 * Binds the rows of a RecyclerView that shows billing data held on a BillingActivity. A row is
 * either one of two summary rows (card and shipping address), an entry in the list of saved cards,
 * or an entry in the list of shipping addresses. The static page index set by the hosting fragment
 * picks which of the three layouts rows get, and the row count comes from mAdapterCount, which the
 * fragment updates after each load. The view holder turns row taps and checkbox taps into layout
 * positions, which are raised as ItemClick and CheckBoxItemChecked. The checked checkbox follows
 * the position stored through SetCheckBoxPosition.
 */
#region

using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid.Settings;
using CrossCarrier.Localizations;


#endregion

namespace CrossCarrier.Droid
{
    [Activity(Label = "BillingAdapter")]
    public class BillingAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Row count reported to the RecyclerView. It starts at 2 for the two summary rows, and the
        /// fragment overwrites it with 0 before loading and with the number of loaded cards or
        /// addresses afterwards.
        /// </summary>
        public int mAdapterCount { get; set; } = 2;
        /// <summary>
        /// Activity that owns the lists read during binding (paymentMethods, rxShippingAddresses);
        /// it is also the context used to inflate rows.
        /// </summary>
        public BillingActivity context;
        /// <summary>
        /// Static, so every adapter instance shares one page: 0 is the two-row summary, 1 the card
        /// list and 2 the address list. Any other value, such as the -1 set before loading, binds
        /// only the visibility reset at the top of OnBindViewHolder.
        /// </summary>
        public static int mPageIndex;

        public event EventHandler<int> ItemClick;

        public event EventHandler<int> CheckBoxItemChecked;
        /// <summary>
        /// Row index whose checkbox is shown checked on pages 1 and 2; each bind compares the row's
        /// own position to it.
        /// </summary>
        private int selectedPosition;
        private static CheckBox lastChecked;

        public BillingAdapter(BillingActivity context)
        {
            this.context = context;
        }

        public void SetCheckBoxPosition(int position)
        {
            this.selectedPosition = position;
        }

        public override int ItemCount => mAdapterCount;
        /// <summary>
        /// Holder of the most recently bound row, kept public so an event listener can reach its
        /// checkbox.
        /// </summary>
        public BillingViewHolder viewHolder;

        public void SetPageIndex(int i)
        {
            mPageIndex = i;
        }


        /// <summary>
        /// Reads the row index from the checkbox tag written during binding; the unboxing cast
        /// needs that tag, which is set only when the checkbox is made visible.
        /// </summary>
        void OptionSelectedCheckBox_Click(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            selectedPosition = (int)cb.Tag;
        }


        /// <summary>
        /// Raises ItemClick with the tapped layout position, or does nothing when no handler is
        /// attached.
        /// </summary>
        void onClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

        void OnChecked(int position)
        {
            if (CheckBoxItemChecked != null)
                CheckBoxItemChecked(this, position);
        }

        /// <summary>
        /// Rows are reused, so each bind first hides the default label and shows the foreground
        /// before the page-specific branch fills in text.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            viewHolder = holder as BillingViewHolder;
            viewHolder.billingDefaultTextValue.Visibility = ViewStates.Gone;
            viewHolder.clipForeground.Visibility = ViewStates.Visible;
            if (mPageIndex == 0)
            {
                // On the summary page row 0 shows the first payment method and row 1 the first
                // shipping address; the texts are left as they are when no data is loaded yet.
                if (position == 0)
                {
                    viewHolder.billingRowTitle.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Credit_Card");
                    viewHolder.billingRowTitle.SetTextColor(BrandManager.GetPrimaryColor());
                    if (context.paymentMethods.Count > 0 && context.paymentMethods[position].cardNumber != null)
                    {
                        viewHolder.billingRowDescription.Text = context.paymentMethods[position].cardTypeName;

                        // Masking characters X become # before padding with "-" every 4
                        // characters; the next line drops the last character of the padded string.
                        String ccNumEnding = StringUtils.AddPadding("-", context.paymentMethods[position].cardNumber.Replace('X', '#'), 4);

                        viewHolder.billingRowDetails.Text = ccNumEnding.Substring(0, ccNumEnding.Length - 1);
                    }
                }
                else if (position == 1)
                {
                    viewHolder.billingRowTitle.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingShippingAddress");
                    viewHolder.billingRowTitle.SetTextColor(BrandManager.GetPrimaryColor());
                    // The address is used only when the list exists, has an entry, and its first
                    // entry gives a non-null formatted address.
                    if (context.rxShippingAddresses != null && context.rxShippingAddresses.addresses.Count > 0 && context.rxShippingAddresses.addresses[0].GetCompleteAddressWithLineBreak() != null)
                    {
                        viewHolder.billingRowDescription.Text = context.rxShippingAddresses.addresses[0].GetCompleteAddressWithLineBreak();
                        viewHolder.billingRowDetails.Visibility = ViewStates.Gone;

                    }
                }

            }
            if (mPageIndex == 1)
            {

                // Card page: one row per payment method, indexed by row position, so mAdapterCount
                // must not exceed paymentMethods.Count.
                if (context.paymentMethods.Count > 0 && context.paymentMethods[position].cardNumber != null)
                {

                    // The masked characters are stripped so only the visible digits remain:
                    // "XXXXXXXXXXXX1234" becomes "1234", giving a title of the card type name
                    // followed by " ending in 1234".
                    String last4Digits = context.paymentMethods[position].cardNumber.Replace('X', '*');
                    last4Digits = last4Digits.Replace("*", "");

                    viewHolder.billingRowTitle.Text = context.paymentMethods[position].cardTypeName + " ending in " + last4Digits;

                    // The expiration is padded with "/" every 2 characters, and its last character
                    // is dropped before it is shown.
                    String ccExpDate = StringUtils.AddPadding("/", context.paymentMethods[position].cardExpiration, 2);
                    viewHolder.billingRowDescription.Text = "Expires on " + ccExpDate.Substring(0, ccExpDate.Length - 1);

                    viewHolder.billingRowDetails.Visibility = ViewStates.Gone;

                    // Selection checkboxes appear only when the flow came from the medicine
                    // cabinet; the tag carries the row index for the checked-change handler.
                    if (MedicationDrawerActivity.IsFromMedicineCabinetScreen)
                    {
                        viewHolder.optionSelectedCheckBox.Visibility = ViewStates.Visible;
                        viewHolder.optionSelectedCheckBox.Focusable = false;
                        viewHolder.optionSelectedCheckBox.Clickable = true;
                        viewHolder.optionSelectedCheckBox.Tag = position;
                    }

                    if (context.paymentMethods[position].isDefault)
                    {
                        viewHolder.billingDefaultTextValue.Visibility = ViewStates.Visible;
                        if (viewHolder.optionSelectedCheckBox.Visibility == ViewStates.Visible)
                        {
                            viewHolder.optionSelectedCheckBox.Checked = true;
                        }
                    }
                    // The final checked state is set from selectedPosition, so the row whose index
                    // matches the stored position is the one shown checked.
                    viewHolder.optionSelectedCheckBox.Checked = (selectedPosition == position);
                }
            }
            if (mPageIndex == 2)
            {
                // Address page: one row per address, indexed by position, with the formatted
                // address as the only visible text.
                if (context.rxShippingAddresses != null && (context.rxShippingAddresses.addresses[position].GetCompleteAddressWithLineBreak() != null))
                {
                    viewHolder.billingRowTitle.Text = context.rxShippingAddresses.addresses[position].GetCompleteAddressWithLineBreak();
                    viewHolder.billingRowDescription.Visibility = ViewStates.Gone;
                    viewHolder.billingRowDetails.Visibility = ViewStates.Gone;

                    if (MedicationDrawerActivity.IsFromMedicineCabinetScreen)
                    {
                        viewHolder.optionSelectedCheckBox.Visibility = ViewStates.Visible;
                        viewHolder.optionSelectedCheckBox.Focusable = false;
                        viewHolder.optionSelectedCheckBox.Clickable = true;
                        viewHolder.optionSelectedCheckBox.Tag = position;
                    }

                    if (context.rxShippingAddresses != null && context.rxShippingAddresses.addresses[position].isDefaultShippingAddress())
                    {
                        viewHolder.billingDefaultTextValue.Visibility = ViewStates.Visible;
                        viewHolder.billingDefaultTextValue.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Default_Shipping_Address");
                        if (viewHolder.optionSelectedCheckBox.Visibility == ViewStates.Visible)
                        {
                            viewHolder.optionSelectedCheckBox.Checked = true;
                        }
                    }
                    else
                    {
                        // Invisible rather than Gone, so non-default rows still reserve the
                        // label's space.
                        viewHolder.billingDefaultTextValue.Visibility = ViewStates.Invisible;
                    }
                    viewHolder.optionSelectedCheckBox.Checked = (selectedPosition == position);
                }
            }
        }

        /// <summary>
        /// Inflates each row without a parent and wires the holder's taps to onClick and OnChecked.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(context).Inflate(Resource.Layout.BillingRowItem, null);
            return new BillingViewHolder(itemView, onClick, context, OnChecked);
        }

        /// <summary>
        /// Looks up the row's views once and forwards taps on the row and on its checkbox as the
        /// holder's current layout position.
        /// </summary>
        public class BillingViewHolder : RecyclerView.ViewHolder
        {
            public FontTextView billingRowTitle { get; private set; }
            public FontTextView billingRowDescription { get; private set; }
            public FontTextView billingRowDetails { get; private set; }
            public FontTextView billingDefaultTextValue { get; private set; }
            public TextView iv_delete { get; private set; }
            public ImageView iv_add { get; private set; }
            public LinearLayout leftBackground { get; private set; }
            public LinearLayout rightBackground { get; private set; }
            public LinearLayout clipForeground { get; private set; }
            public CheckBox optionSelectedCheckBox { get; private set; }

            public BillingViewHolder(View itemView, Action<int> listener, BillingActivity context, Action<int> checkListener) : base(itemView)
            {
                billingRowTitle = itemView.FindViewById<FontTextView>(Resource.Id.billingRowTitle);
                billingRowDescription = itemView.FindViewById<FontTextView>(Resource.Id.billingRowDescription);
                billingRowDetails = itemView.FindViewById<FontTextView>(Resource.Id.billingRowDetails);
                billingDefaultTextValue = itemView.FindViewById<FontTextView>(Resource.Id.billingDefaultValue);
                billingDefaultTextValue.SetTextColor(BrandManager.GetPrimaryColor());
                iv_delete = (TextView)itemView.FindViewById(Resource.Id.iv_delete);
                iv_add = (ImageView)itemView.FindViewById(Resource.Id.iv_add);
                leftBackground = (LinearLayout)itemView.FindViewById(Resource.Id.LeftBackgroundLayout);
                rightBackground = (LinearLayout)itemView.FindViewById(Resource.Id.RightBackgroundLayout);
                clipForeground = (LinearLayout)itemView.FindViewById(Resource.Id.clipForeground);
                optionSelectedCheckBox = (CheckBox)itemView.FindViewById(Resource.Id.optionSelectedCheckBox);
                // LayoutPosition is read at tap time, so a recycled holder reports the row it
                // shows now.
                itemView.Click += (sender, e) => listener(base.LayoutPosition);
                optionSelectedCheckBox.Click += (sender, e) => checkListener(base.LayoutPosition);
            }
        }
    }
}
