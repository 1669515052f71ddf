/*
 * Feeds a spinner one row per measure unit from MeasureUnitList, which callers can swap out. Each
 * row shows the unit's name in an inflated row layout, and recycled rows are reused.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using CrossCarrier.JalteVex.Model;
using Java.Interop;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
	public class AMMeasureUnitSpinnerAdapter : BaseAdapter<ApMeasureUnit>, ISpinnerAdapter
	{
		Android.App.Activity context;
		TextView measureUnitTextView;

		public List<ApMeasureUnit> MeasureUnitList { get; set; }

		public AMMeasureUnitSpinnerAdapter(Android.App.Activity inContext, List<ApMeasureUnit> inMeasureUnitList)
		{
			context = inContext;
			MeasureUnitList = inMeasureUnitList;
		}

		public override ApMeasureUnit this[int position]
		{
			get
			{
				return MeasureUnitList[position];
			}
		}

		public override int Count
		{
			get
			{
				return MeasureUnitList.Count;
			}
		}

		/// <summary>
		/// The id is just the row index, so position 3 gives id 3.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView; 
			// A row handed back by the spinner is reused. A new row is inflated only when none is
			// passed in, and its label is overwritten below either way.
			if (view == null)
			{
				view = context.LayoutInflater.Inflate(Resource.Layout.am_row_spinner, null);
			}

			measureUnitTextView = view.FindViewById<TextView>(Resource.Id.spinner_row_text_view);
			measureUnitTextView.Text = MeasureUnitList[position].name;

			return view;
		}
	}
}
