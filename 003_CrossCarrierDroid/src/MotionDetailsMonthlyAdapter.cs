/*
 * Shows one calendar row per monthData entry, with the day number, the amount earned, the step
 * count and an icon for the goals met that day. Today's date is highlighted, and the amount's
 * color depends on its rounded value. UpdateBYGImage turns the three per-goal earned values into
 * one of seven icons, or none.
 */
using System;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;
using Android;
using Android.Graphics;

namespace CrossCarrier.Droid
{
	public class MotionDetailsMonthlyAdapter : RecyclerView.Adapter
	{
		private MotionDetailsActivity activity;
		public CrossCarrier.Model.MotionMonthlyStepsResponse motionMonthlySteps;

		public MotionDetailsMonthlyAdapter(CrossCarrier.Model.MotionMonthlyStepsResponse motionMonthlySteps, MotionDetailsActivity activity)
		{
			this.activity = activity;
			this.motionMonthlySteps = motionMonthlySteps;
		}

		/// <summary>
		/// A null response gives an empty list; when the response is present, monthData must not be
		/// null.
		/// </summary>
		public override int ItemCount { get { return (motionMonthlySteps != null) ? motionMonthlySteps.monthData.Count : 0; } }

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			MotionMonthlyViewHolder motionHolder = holder as MotionMonthlyViewHolder;
			CrossCarrier.Model.MonthData dayData = (motionMonthlySteps != null) ? motionMonthlySteps.monthData[position] : null;

			float fontSize = FontUtils.GetFontSizeFromcustomFontStyleString("H2");
			motionHolder.dailyDayValue.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
			motionHolder.dailyDollarValue.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
			motionHolder.dailyStepsValues.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);

			if (dayData != null)
			{
				// Clears any text so only the goal icon set below shows.
				motionHolder.dailyImg.Text = "";   
				DateTime now = DateTime.Now;
				// Compared with the device clock at bind time, so the highlight moves to a new day
				// only when rows are bound again.
				if(dayData.day == now.Day && dayData.month == now.Month && dayData.year == now.Year) {
					//current date
					motionHolder.dailyDayValue.Background = ContextCompat.GetDrawable(this.activity, Resource.Drawable.fit_calendar_date_selected);
					motionHolder.dailyDayValue.SetTextColor(Android.Graphics.Color.White);
				}
				else
				{
					motionHolder.dailyDayValue.Background = ContextCompat.GetDrawable(this.activity, Resource.Drawable.fit_calendar_date);
					motionHolder.dailyDayValue.SetTextColor(Android.Graphics.Color.Gray);
				}

				// Convert.ToInt32 rounds to the nearest integer, with ties to even: 2.5 gives 2
				// (gray), 2.51 gives 3 (green), and 0.4 gives 0 (red).
				int roundedAmountValue = Convert.ToInt32(Convert.ToDouble(dayData.totalEarned));
				if (roundedAmountValue >= 3)
				{

					motionHolder.dailyDollarValue.SetTextColor(Color.ParseColor("#35ac39"));
				}
				else if (roundedAmountValue == 0)
				{
					motionHolder.dailyDollarValue.SetTextColor(Color.ParseColor("#D91215"));
				}
				else
				{
					motionHolder.dailyDollarValue.SetTextColor(Android.Graphics.Color.Gray);
				}
				motionHolder.dailyDayValue.Text = dayData.day.ToString();
				motionHolder.dailyDollarValue.Text = CrossCarrier.Utilities.Format.AsCurrency(dayData.totalEarned.ToString());
				motionHolder.dailyStepsValues.Text = String.Format("{0:#,##0.##}", dayData.steps);
				UpdateBYGImage(dayData, motionHolder);
			}
		}

		public virtual void UpdateBYGImage(CrossCarrier.Model.MonthData dayData, MotionMonthlyViewHolder viewHolder)
		{
			// Rounding the same way, a goal counts as earned only for values above 0.5 and below
			// 1.5; 0.5 gives 0, 1.5 gives 2, and 2 is not treated as earned.
			int frequencyEarned = Convert.ToInt32(Convert.ToDouble(dayData.frequencyEarned));
			int intensityEarned = Convert.ToInt32(Convert.ToDouble(dayData.intensityEarned));
			int tenacityEarned = Convert.ToInt32(Convert.ToDouble(dayData.tenacityEarned));

			// The checks go from all three goals, to pairs, to single goals, so a day with more
			// goals is never shown by a smaller icon.
			if (frequencyEarned == 1 && intensityEarned == 1 && tenacityEarned == 1)
			{
				viewHolder.dailyImg.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.complete_all_goals);
				return;
			}
			else if (frequencyEarned == 1 && intensityEarned == 1)
			{
				viewHolder.dailyImg.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.complete_f_i);
				return;
			}
			else if (frequencyEarned == 1 && tenacityEarned == 1)
			{
				viewHolder.dailyImg.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.complete_f_t);
				return;
			}
			else if (intensityEarned == 1 && tenacityEarned == 1)
			{
				viewHolder.dailyImg.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.complete_i_t);
				return;
			}
			else if (frequencyEarned == 1)
			{
				viewHolder.dailyImg.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.complete_f);
				return;
			}
			else if (tenacityEarned == 1)
			{
				viewHolder.dailyImg.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.complete_t);
				return;
			}
			else if (intensityEarned == 1)
			{
				viewHolder.dailyImg.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.complete_i);
				return;
			}
			else
			{
				// A null background removes an icon left on a recycled holder.
				viewHolder.dailyImg.Background = null;
				return;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// Passing the parent lets the row's layout params resolve, and false leaves attaching
			// the row to RecyclerView.
			View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fitness_month_row, parent, false);
			return new MotionMonthlyViewHolder(itemView, activity);
		}
	}
}
