/*
 * Adapts a list of pill shapes to a list view. Each row shows the shape's trimmed name in the
 * platform's one-line item layout, with margins of 15 on all sides. Row positions serve as item
 * ids, and the list is kept by reference.
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Model.PillIdentifier;

using Android.Views;
using Android.Widget;
using Android.App;

namespace CrossCarrier.Droid
{
	public class PillShapeAdapter : BaseAdapter<PillShape>
	{
		private Activity context;

		private List<PillShape> pillShapeList;

		public PillShapeAdapter(Activity context, List<PillShape> pillShapeList)
		{
			this.pillShapeList = pillShapeList;
			this.context = context;
		}

		public override PillShape this[int position]
		{
			get
			{
				return pillShapeList[position];
			}

		}


		public override int Count
		{
			get
			{
				return pillShapeList.Count;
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
				// Inflation happens only when no recycled view is passed in. Reused views still
				// receive new layout parameters and text each time.
				view = context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem1, null);
			}
			TextView textView = view.FindViewById<TextView>(Android.Resource.Id.Text1);

			var param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
									   LinearLayout.LayoutParams.MatchParent);
			param.SetMargins(15, 15, 15, 15);
			// A null shape name throws here, because Trim is called on it.
			textView.Text = pillShapeList[position].name.Trim();
			textView.LayoutParameters = param;
			return view;
		}


	}

}
