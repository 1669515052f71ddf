/*
 * Adapts a list of pill colors to a list view. Each row shows the color's trimmed name in the
 * platform's one-line item layout, with margins of 15 on every side. Item ids are the row
 * positions, and the list is held by reference.
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Model.PillIdentifier;

using Android.Views;
using Android.Widget;
using Android.App;

namespace CrossCarrier.Droid
{
	public class PillColorAdapter: BaseAdapter<PillColor>
	{
		private Activity context;

		private List<PillColor> pillColorList;

		public PillColorAdapter(Activity context, List<PillColor> pillColorList)
		{
			this.pillColorList = pillColorList;
			this.context = context;
		}

		public override PillColor this[int position]
		{
			get
			{
				return pillColorList[position];
			}
		
		}
			

		public override int Count
		{
			get
			{
				return pillColorList.Count;
			}

		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView; // re-use an existing view, if one is available

			if (view == null)
			{
				// Only a missing recycled view is inflated. A reused view still gets fresh layout
				// parameters and text on every call.
				view = context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem1, null);
			}
			TextView textView = view.FindViewById<TextView>(Android.Resource.Id.Text1);

			var param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
									   LinearLayout.LayoutParams.MatchParent);
			param.SetMargins(15, 15, 15, 15);
			// Trim is called on the name, so a null name throws here.
			textView.Text = pillColorList[position].name.Trim();
			textView.LayoutParameters = param;
			return view;
		}

	}
}
