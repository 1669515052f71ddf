/*
 * Feeds an ExpandableListView with order history grouped into sections. Assigning orderHistoryList
 * rebuilds the section dictionary through MOMUtilities.BuildSectionedDictionary and the list of
 * its keys. Group positions index that key list, and child positions index the orders under a key.
 * Headers show the key in the brand's primary color and expand their own group when drawn; rows
 * show the order number and status with a disclosure arrow.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using XamSvg;
using XamSvg.Shared.Cross;

namespace CrossCarrier.Droid
{
    public class MomsOnTheMoveOrderHistoryAdapter : BaseExpandableListAdapter
	{
		/// <summary>
		/// Maps a section key to its orders; it is only rebuilt together with _lstGroupID, so both
		/// always describe the same grouping.
		/// </summary>
		Dictionary<string, List<EachOrder>> sectionedOrderHistory;
		/// <summary>
		/// Keys are copied in dictionary enumeration order, so group position N is the Nth key and
		/// headers follow that order.
		/// </summary>
		List<string> _lstGroupID;
		Activity activity;
		SvgBitmapDrawable disclosureDrawable;
		List<EachOrder> _orderHistoryList;
		public List<EachOrder> orderHistoryList
		{
			get
			{
				return _orderHistoryList;
			}
			set
			{
				_orderHistoryList = value;
				sectionedOrderHistory = MOMUtilities.BuildSectionedDictionary(_orderHistoryList);
				_lstGroupID = new List<string>(sectionedOrderHistory.Keys);
			}
		}

		public MomsOnTheMoveOrderHistoryAdapter(Activity activity, List<EachOrder> inOrders) : base()
		{
			// Assigning the property, not the field, is what builds the sections.
			orderHistoryList = inOrders;
			this.activity = activity;
			sectionedOrderHistory = MOMUtilities.BuildSectionedDictionary(orderHistoryList);
			_lstGroupID = new List<string>(sectionedOrderHistory.Keys);
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
			return null;
		}

		/// <summary>
		/// Gives typed access to one order. Example: group 1, child 0 is the first order under the
		/// second key; out-of-range positions throw.
		/// </summary>
		public EachOrder GetOrder(int groupPosition, int childPosition) 
		{
			return sectionedOrderHistory[_lstGroupID[groupPosition]][childPosition];
		}

        /// <summary>
        /// Child ids are unique only within their group; the list pairs them with the group id.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
			return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return sectionedOrderHistory[_lstGroupID[groupPosition]].Count;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
			return true;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
			return _lstGroupID[groupPosition];
        }

        public override long GetGroupId(int groupPosition)
        {
			return groupPosition;
        }

		public override int GroupCount
		{
			get
			{
				return (sectionedOrderHistory.Count);
			}
		}

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
			var item = GetOrder(groupPosition, childPosition);

			// A recycled row is reused, and only a missing one is inflated; every field below is
			// set again, so no earlier order shows through.
			if (convertView == null)
			{
				convertView = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.mom_orders_inner_cell, parent, false);
			}

			var holderView = convertView.FindViewById<TextView>(Resource.Id.momsOrderHistoryCellTitleTextView);
			holderView.SetTextColor(Android.Graphics.Color.ParseColor("#333333"));

			var detView = convertView.FindViewById<TextView>(Resource.Id.momsOrderHistoryCellDetailTextView);
			detView.SetTextColor(Android.Graphics.Color.ParseColor("#4d4d4d"));

			var disclosureimgView = convertView.FindViewById<ImageView>(Resource.Id.disclosureImg);
			// The disclosure SVG is rendered once and shared by every row.
			if (disclosureDrawable == null)
			{
				disclosureDrawable = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.ic_arrow_disclosure, 0, 0, null, true, SvgFillMode.AspectFit);
			} 

			// Example: orderNumber 1042 shows as "Order #1042".
			holderView.Text = "Order #" + item.orderNumber;
			detView.Text = item.orderStatus;
			disclosureimgView.SetImageDrawable(disclosureDrawable);
			disclosureimgView.SetScaleType(ImageView.ScaleType.FitXy);

			return convertView;
        }

		public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			var headerTitle = _lstGroupID[groupPosition];
			if (convertView == null)
			{
				convertView = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.mom_orders_header, parent, false);
			}

			TextView lblListHeader = convertView.FindViewById<TextView>(Resource.Id.momsOrderHistorySectionTitleTextView);
			lblListHeader.SetTextColor(BrandManager.GetPrimaryColor());
			lblListHeader.Text = headerTitle;
			// Each header expands its group whenever it is drawn, so a section reopens on every
			// redraw; the parent must be an ExpandableListView.
			var li = parent as ExpandableListView;
			li.ExpandGroup(groupPosition);

			return convertView;
		}

        public override bool HasStableIds
        {
			get
			{
				return true;
			}
        }
    }
}
