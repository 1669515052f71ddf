/*
 * Merges several child adapters into one sectioned ListView list in which each section is a title
 * row followed by that child's items. Every method walks the sections in dictionary key order,
 * subtracting each section's size (items plus one header) from the position until it lands inside
 * one. Headers come from a plain string ArrayAdapter filled in step with the section dictionary by
 * AddSection. Item rows are built from an order-list layout whose text and status icon depend on
 * whether the child item holds an order or a request. For example, with section A of 2 items and
 * section B of 3, Count is 7 and position 4 falls on B's first item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using XamSvg;

namespace CrossCarrier.Droid
{
    internal class RxMedicineOrdersListAdapter : BaseAdapter
    {
        /// <summary>
        /// Header titles in the order AddSection added them; GetView indexes this by section
        /// number, so it stays aligned with sections only while the dictionary enumerates keys in
        /// insertion order.
        /// </summary>
        private ArrayAdapter<string> headers;
        private const int TypeSectionHeader = 0;
        private Dictionary<string, IAdapter> sections = new Dictionary<string, IAdapter>();
        private MedicationDrawerActivity prescActivity;

        public RxMedicineOrdersListAdapter(Context context, Android.App.Activity activity)
        {
            headers = new ArrayAdapter<string>(context, Resource.Layout.SimpleListItem);
            // The cast throws InvalidCastException for any other activity type; GetView needs its
            // Resources to load the SVG icons.
            prescActivity = (MedicationDrawerActivity)activity;
        }

        /// <summary>
        /// Leaves headers and prescActivity null, so AddSection and GetView need the other
        /// constructor to have been used.
        /// </summary>
        public RxMedicineOrdersListAdapter()
        {
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate title, and that happens after the
        /// header is already added, so the two collections would fall out of step.
        /// </summary>
        public void AddSection(string section, IAdapter adapter)
        {
            headers.Add(section);
            sections.Add(section, adapter);
        }

        public override Java.Lang.Object GetItem(int position)
        {
            foreach (String section in this.sections.Keys)
            {
                IAdapter adapter = sections[section];
                int size = adapter.Count + 1;
                // check if position inside this section 
                if (position == 0) return section;
                // Tracing position 4 with sections of sizes 3 and 4: 4 is not inside the first (4
                // < 3 fails), becomes 1, and returns item 0 of the second child.
                if (position < size) return adapter.GetItem(position - 1);
                // otherwise jump into next section
                position -= size;
            }
            // Reached only when the position is beyond the last section.
            return null;
        }

        public override int Count
        {
            // total together all sections, plus one for each section header
            get { return this.sections.Values.Sum(adapter => adapter.Count + 1); }
        }


        public override int ViewTypeCount
        {
            // One extra type for headers plus every type any child can produce, so ListView keeps
            // separate recycling pools for each.
            get { return 1 + sections.Values.Sum(adapter => adapter.ViewTypeCount); }
        }

        public override int GetItemViewType(int position)
        {
            // Child types are shifted past the header type 0 and past all types used by earlier
            // sections; with two one-type children, the first section's items are type 1 and the
            // second's type 2.
            int type = 1;
            foreach (var section in this.sections.Keys)
            {
                IAdapter adapter = sections[section];
                int size = adapter.Count + 1;
                // check if position inside this section 
                if (position == 0) return TypeSectionHeader;
                if (position < size)
                    return type + adapter.GetItemViewType(position - 1);
                // otherwise jump into next section
                position -= size;
                type += adapter.ViewTypeCount;
            }

            // -1 marks a position past the end of all sections.
            return -1;
        }

        public override bool AreAllItemsEnabled()
        {
            // Returning false makes ListView ask IsEnabled per row, which is how header rows
            // become non-clickable.
            return false;
        }

        public override bool IsEnabled(int position)
        {
            return (GetItemViewType(position) != TypeSectionHeader);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            int sectionnum = 0;
            foreach (var section in this.sections.Keys)
            {
                IAdapter adapter = sections[section];
                int size = adapter.Count + 1;
                // check if position inside this section 
                if (position == 0)
                {
                    // ListView only hands back a convertView of the same view type, so a header
                    // view is only recycled into another header.
                    View view = headers.GetView(sectionnum, convertView, parent);
                    // Screen readers announce the title followed by " heading".
                    view.ContentDescription = section + " heading";
                    return view;
                }
                if (position < size)
                {
                    ViewHolder orderItemHolder;

                    // A fresh row needs its child views looked up once; a recycled row carries its
                    // holder in Tag, set below.
                    if (convertView == null)
                    {

                        convertView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.OrderListItemView, parent, false);
                        orderItemHolder = new ViewHolder();

                        orderItemHolder.orderPlacedDate = convertView.FindViewById<TextView>(Resource.Id.orderedDate);
                        orderItemHolder.medicinAmount = convertView.FindViewById<TextView>(Resource.Id.orderTotalAmt);
                        orderItemHolder.orderStatus = convertView.FindViewById<TextView>(Resource.Id.orderStatus);
                        orderItemHolder.orderNumber = convertView.FindViewById<TextView>(Resource.Id.orderNumber);
                        orderItemHolder.arrowImag = convertView.FindViewById<ImageView>(Resource.Id.right_arrow);
                        orderItemHolder.orderStatusImag = convertView.FindViewById<ImageView>(Resource.Id.status_img);
                    }
                    else
                    {
                        orderItemHolder = (ViewHolder)convertView.Tag;

                    }
                    // Visibility is reset first because a recycled row may have hidden these views
                    // for a shipped order or an unmatched status.
                    orderItemHolder.orderPlacedDate.Visibility = ViewStates.Visible;
                    orderItemHolder.orderStatusImag.Visibility = ViewStates.Visible;
                    // Items of every child adapter must be RxOrderListIteamValue or these casts
                    // throw.
                    if (((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxOrderItem != null)
                    {
                        // The match is ordinal and case-sensitive, so only the exact substring
                        // "Shipped" hides the date and amount.
                        if (((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxOrderItem.orderStatusDescription.ToString().Contains("Shipped"))
                        {
                            orderItemHolder.orderPlacedDate.Visibility = ViewStates.Gone;
                            orderItemHolder.medicinAmount.Visibility = ViewStates.Gone;
                        }
                        orderItemHolder.orderNumber.Text=   Localization.SharedLocalization.GetString("MedicineCabinet_OrderNumber") + ((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxOrderItem.orderNumber;
                        orderItemHolder.orderPlacedDate.Text =   ((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxOrderItem.orderDate;
                        orderItemHolder.orderPlacedDate.ContentDescription = ((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxOrderItem.orderDate + " heading";
                        orderItemHolder.medicinAmount.Text= Localization.SharedLocalization.GetString("MedicineCabinet_OrderAmount") +  ((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxOrderItem.totalAmount;
                        orderItemHolder.orderStatus.Text =   ((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxOrderItem.orderStatusDescription.ToString();
                    }
                    // An item with both an order and a request part shows the request values,
                    // since this block runs second and overwrites the same views.
                    if (((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxRequestItem != null)
                    {
                        orderItemHolder.orderNumber.Text= Localization.SharedLocalization.GetString("MedicineCabinet_RequestNumber") +  ((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxRequestItem.requestNumber;
                        orderItemHolder.orderPlacedDate.Text =   ((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxRequestItem.requestDate;
                        orderItemHolder.orderPlacedDate.ContentDescription = ((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxRequestItem.requestDate + " heading";
                        orderItemHolder.medicinAmount.Text= Localization.SharedLocalization.GetString("MedicineCabinet_OrderAmount") +  ((RxOrderListIteamValue)adapter.GetItem(position - 1)).OrderItem.rxRequestItem.totalAmount;
                        orderItemHolder.orderStatus.Text= Localization.SharedLocalization.GetString("MedicineCabinet_RequestIsInProcess");
                    }

                    // Kept on the holder so listItemClicked can recover the row's item from the
                    // view's Tag.
                    orderItemHolder.orderItem = (RxOrderListIteamValue)adapter.GetItem(position - 1);

                    convertView.Tag = orderItemHolder;
                    // This runs after the amount text is set on every item row, so the amount view
                    // is hidden regardless of order or request.
                    orderItemHolder.medicinAmount.Visibility = ViewStates.Gone;
                    SvgBitmapDrawable arrowRight = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.right_arrow_gray, true);
                    orderItemHolder.arrowImag.Background = arrowRight;
                    SvgBitmapDrawable radiobtnDrawable;
                    // The icon is chosen from the displayed status text, testing "Shipped",
                    // "Received", "Process" and "Request" in that order, with the first substring
                    // match winning; text matching none leaves the icon invisible but still taking
                    // space.
                    if (orderItemHolder.orderStatus.Text.Contains("Shipped"))
                    {
                        radiobtnDrawable = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.shippedstatus, true);
                        orderItemHolder.orderStatusImag.Background = radiobtnDrawable;
                    }
                    else if (orderItemHolder.orderStatus.Text.Contains("Received"))
                    {
                        radiobtnDrawable = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.receivedstatus, true);
                        orderItemHolder.orderStatusImag.Background = radiobtnDrawable;
                    }
                    else if (orderItemHolder.orderStatus.Text.Contains("Process"))
                    {
                        radiobtnDrawable = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.inProcess, true);
                        orderItemHolder.orderStatusImag.Background = radiobtnDrawable;
                    }
                    else if (orderItemHolder.orderStatus.Text.Contains("Request"))
                    {
                        radiobtnDrawable = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.requestStatus, true);
                        orderItemHolder.orderStatusImag.Background = radiobtnDrawable;
                    }
                    else
                    {
                        orderItemHolder.orderStatusImag.Visibility = ViewStates.Invisible;
                    }

                    return convertView;
                }
                // otherwise jump into next section
                position -= size;
                sectionnum++;
            }
            return null;
        }

        /// <summary>
        /// Derives from Java.Lang.Object so an instance can be stored in View.Tag.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public TextView orderPlacedDate;
            public TextView orderStatus;
            public TextView medicinAmount;
            public TextView orderNumber;
            public TextView ListHeader;
            public ImageView arrowImag;
            public ImageView orderStatusImag;
            public RxOrderListIteamValue orderItem;
        }

        public override long GetItemId(int position)
        {
            // The flattened position doubles as the row id, headers included.
            return position;
        }

        public void listItemClicked(object sender, EventArgs e)
        {
            var viewHolder = (ViewHolder)((View)sender).Tag;
            var item = viewHolder.orderItem;
        }
        public bool isPreviousMonthsOrder(string date)
        {
            // DateTime.Parse uses the current culture and throws FormatException for text it
            // cannot read.
            var placedDate = DateTime.Parse(date);
            var currentDate = DateTime.Today;

            // Returns true when the placed month is earlier than this month or the placed year is
            // earlier than this year; a placement in month 11 of last year checked in month 2
            // fails the month test but passes the year test, so it counts as previous.
            if ((placedDate.Year == placedDate.Year) && ((placedDate.Month < currentDate.Month) || (placedDate.Year < currentDate.Year)))
                return true;
            else
                return false;
        }
    }
}
