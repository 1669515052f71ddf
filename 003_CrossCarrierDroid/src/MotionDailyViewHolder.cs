/*
 * Looks up the views of one daily motion row once, when the holder is created, so
 * MotionDetailsDailyAdapter can fill them on each bind without searching the row again.
 */
using Android.App;
using Android.Support.V7.Widget;
using Android.Widget;
using Android.Views;

namespace CrossCarrier.Droid
{
	public class MotionDailyViewHolder : RecyclerView.ViewHolder
	{
		public Activity activity;
        public TextView graphView { get; private set; }
        public TextView rowLabelView { get; private set; }
        public TextView rowDollarValue { get; private set; }
		public TextView dailyRowValue { get; private set; }
		public LinearLayout fitRowsLayout { get; private set; }
		public TextView viewDORDEDEXMotionTextView { get; private set; }
		public LinearLayout viewDORDEDEXMotionLayout { get; private set; }

		/// <summary>
		/// Records whether the adapter has resized graphView on this holder, so the resize is
		/// applied only once and can be undone later.
		/// </summary>
		public bool IsViewAdjusted { set; get; }

		public MotionDailyViewHolder(View itemView, Activity activity) : base(itemView)
		{
			this.activity = activity;
			IsViewAdjusted = false;
			graphView = itemView.FindViewById<TextView>(Resource.Id.tvChart);
			rowLabelView = itemView.FindViewById<TextView>(Resource.Id.rowLabelView);
			dailyRowValue = itemView.FindViewById<TextView>(Resource.Id.dailyRowValue);
			rowDollarValue = itemView.FindViewById<TextView>(Resource.Id.rowDollarValue);
			fitRowsLayout = itemView.FindViewById<LinearLayout>(Resource.Id.fitRowsLayout);
			viewDORDEDEXMotionLayout = itemView.FindViewById<LinearLayout>(Resource.Id.viewDORDEDEXMotionLayout);
			// This property is found by the id connectAppTextView, not by an id that matches its
			// own name.
			viewDORDEDEXMotionTextView = itemView.FindViewById<TextView>(Resource.Id.connectAppTextView);
		}
	}
}
