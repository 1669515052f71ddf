/*
 * Looks up the four text views of one calendar-day row once, when the holder is created, for
 * MotionDetailsMonthlyAdapter to fill. dailyImg is a plain public field, while the other three
 * have private setters.
 */
using Android.Support.V7.Widget;
using Android.Widget;
using Android.Views;
using Android.App;

namespace CrossCarrier.Droid
{
	public class MotionMonthlyViewHolder : RecyclerView.ViewHolder
	{
		public Activity activity;
		public TextView dailyImg;
		public TextView dailyStepsValues { get; private set; }
		public TextView dailyDollarValue { get; private set; }
		public TextView dailyDayValue { get; private set; }

		public MotionMonthlyViewHolder(View itemView, Activity activity) : base(itemView)
		{
			this.activity = activity;
			dailyDayValue = itemView.FindViewById<TextView>(Resource.Id.dailyDayValue);
			dailyImg = itemView.FindViewById<TextView>(Resource.Id.dailyImg);
			dailyStepsValues = itemView.FindViewById<TextView>(Resource.Id.dailyStepsValues);
			dailyDollarValue = itemView.FindViewById<TextView>(Resource.Id.dailyDollarValue);
		}
	}
}
