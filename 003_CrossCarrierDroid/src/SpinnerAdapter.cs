/*
 * Feeds a list of pill colors to a spinner, showing each color's trimmed name in the platform's
 * simple spinner item layout.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
	public class SpinnerAdapter : BaseAdapter<PillColor>
	{
		Activity context;

		private List<PillColor> pillColorList;

		public SpinnerAdapter(Activity context, List<PillColor> pillColorList)
		{
			this.pillColorList = pillColorList;
			this.context = context;
		}

		public override PillColor this[int position]
		{
			get { return pillColorList[position]; }
		}

		public override int Count
		{
			get { return pillColorList.Count; }
		}

		/// <summary>
		/// The position doubles as the id, so ids shift if the list changes.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			// Recycled views are reused, and only their text is replaced.
			if (view == null)
			{
				view = context.LayoutInflater.Inflate((int)Android.Resource.Layout.SimpleSpinnerItem, null);
			}
			var _valuesArray = pillColorList;
			// A null ColorName throws here when the row is drawn.
			view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = _valuesArray[position].ColorName.Trim();
			return view;
		}
	}
}
