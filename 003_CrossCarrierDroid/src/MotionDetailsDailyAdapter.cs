/*
 * Fills a fixed three-row list, with rows for the Frequency, Intensity and Tenacity rules, from
 * one MotionDailyStepsResponse. Each bind finds that rule's DayData by name, or a zero-valued
 * placeholder if it is missing. It writes the label, the incentive as currency and the progress
 * text, then sets the graph background from the response's value for that rule. The holder's
 * IsViewAdjusted flag pairs UpdateLayoutForTextView with UndoUpdateLayoutForTextView, so the
 * graph's size and margin change is not stacked. DisplaySyncAction shows a confirm dialog whose
 * Continue button logs an analytics state and opens another app.
 */
using System;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;
using Android;
using Android.Graphics;

namespace CrossCarrier.Droid
{
	public class MotionDetailsDailyAdapter : RecyclerView.Adapter
	{
		private MotionDetailsActivity activity;
		public CrossCarrier.Model.MotionDailyStepsResponse motionDailySteps;

		public MotionDetailsDailyAdapter(CrossCarrier.Model.MotionDailyStepsResponse motionDailySteps, MotionDetailsActivity activity)
		{
			this.activity = activity;
			this.motionDailySteps = motionDailySteps;
		}

		/// <summary>
		/// Always three rows, whatever the data holds; the position alone chooses the rule.
		/// </summary>
		public override int ItemCount { get { return 3; } }

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			MotionDailyViewHolder fitHolder = holder as MotionDailyViewHolder;
			Color blueColor = Color.ParseColor("#1f51a2");
			Color yellowColor = Color.ParseColor("#efb115");
			Color greenColor = Color.ParseColor("#35ac39");

			int frequencyImg = motionDailySteps.GetFrequencyData();
			int intensityImg = motionDailySteps.GetIntensityData();
			int tenacityImg = motionDailySteps.GetTenacityData();

			// Set on every bind because holders are recycled.
			fitHolder.viewDORDEDEXMotionLayout.Visibility = ViewStates.Gone;
			fitHolder.fitRowsLayout.Visibility = ViewStates.Visible;

			// On a holder's first bind, graphView becomes 92dp square with 4dp more top margin.
			// The flag stops later binds from adding the margin again.
			if (!fitHolder.IsViewAdjusted) { UpdateLayoutForTextView(fitHolder.graphView); fitHolder.IsViewAdjusted = true; }

			float fontSize = FontUtils.GetFontSizeFromcustomFontStyleString(CSSConstants.Font_H2);
			fitHolder.rowLabelView.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
			fitHolder.rowDollarValue.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
			fitHolder.dailyRowValue.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
			CrossCarrier.Model.DayData dayDataForRule = null;
			if (position == 0)
			{
				dayDataForRule = GetDayDataForRule("Frequency");
				fitHolder.rowLabelView.Text = dayDataForRule?.RuleName;
				fitHolder.rowDollarValue.Text = CrossCarrier.Utilities.Format.AsCurrency(dayDataForRule?.Incentive);
				// For example, TotalBouts 2 and Goal 4 show "2 of 4"; the placeholder shows "0 of
				// 0".
				fitHolder.dailyRowValue.Text = dayDataForRule?.TotalBouts + " of " + dayDataForRule?.Goal;
				fitHolder.graphView.SetTextColor(blueColor);
				UpdateFrequncyImageForTextView(frequencyImg, fitHolder.graphView);
			}
			else if (position == 1)
			{
				dayDataForRule = GetDayDataForRule("Intensity");
				fitHolder.rowLabelView.Text = dayDataForRule?.RuleName;
				fitHolder.rowDollarValue.Text = CrossCarrier.Utilities.Format.AsCurrency(dayDataForRule?.Incentive);
				fitHolder.dailyRowValue.Text = dayDataForRule?.TotalBouts + " of " + dayDataForRule?.Goal;
				fitHolder.graphView.SetTextColor(yellowColor);
				if (intensityImg == 1)
				{
					fitHolder.graphView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.intensity_complete);
				}
				else
				{
					fitHolder.graphView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.intensity_incomplete);
				}
			}
			else if (position == 2)
			{
				dayDataForRule = GetDayDataForRule("Tenacity");
				fitHolder.rowLabelView.Text = dayDataForRule?.RuleName;

				fitHolder.rowDollarValue.Text = CrossCarrier.Utilities.Format.AsCurrency(dayDataForRule?.Incentive);
				// Adds group separators and up to two decimals using the current culture, so 12345
				// shows as "12,345" in English cultures.
				fitHolder.dailyRowValue.Text = String.Format("{0:#,##0.##}", dayDataForRule?.TotalSteps);
				fitHolder.graphView.SetTextSize(Android.Util.ComplexUnitType.Sp, 70f);
				fitHolder.graphView.SetTextColor(greenColor);
				// The complete image appears only for exactly 100; any other value, including one
				// above 100, is drawn by FITDrawable with that value.
				if (tenacityImg == 100)
				{
					fitHolder.graphView.Text = "";
					fitHolder.graphView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.tenacity100_complete);
				}
				else
				{
					// Puts back a 100dp square and removes the 4dp margin, then clears the flag so
					// the next bind of this holder applies the resize again.
					if(fitHolder.IsViewAdjusted) {
						fitHolder.IsViewAdjusted = false;
						UndoUpdateLayoutForTextView(fitHolder.graphView); 
					}
					fitHolder.graphView.Text = "T";
					fitHolder.graphView.Background = new FITDrawable(this.activity, Color.ParseColor("#c8c8c8"), greenColor, tenacityImg, false, Resource.Drawable.tenacity100_incomplete);
				}
			}
		}

		public CrossCarrier.Model.DayData GetDayDataForRule(string ruleName)
		{
			// FindLast means that when rule names repeat, the last entry wins. The match is
			// case-sensitive, and an entry with a null RuleName throws.
			CrossCarrier.Model.DayData dayDataForRule = motionDailySteps.DayDataList.FindLast((obj) => { return obj.RuleName.Equals(ruleName); });
			// A missing rule gets a zero-valued entry, so the row shows zeros and not blanks.
			if (dayDataForRule == null)
			{
				dayDataForRule = new CrossCarrier.Model.DayData();
				dayDataForRule.RuleName = ruleName;
				dayDataForRule.TotalSteps = 0;
				dayDataForRule.TotalBouts = 0;
				dayDataForRule.Goal = 0;
				dayDataForRule.Incentive = "0.00";
			}

			return dayDataForRule;
		}

		public void DisplaySyncAction()
		{
			AlertDialog.Builder dialogBuilder = new AlertDialog.Builder(this.activity);
			// With this and SetCanceledOnTouchOutside(false), the back key and taps outside do
			// nothing, so only the two buttons close the dialog.
			dialogBuilder.SetCancelable(false);
			dialogBuilder.SetTitle("");
			dialogBuilder.SetMessage(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Dashboard_Motion_Action_Message"));
			dialogBuilder.SetPositiveButton(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Continue"), delegate (object senderAlert, DialogClickEventArgs args)
			{
				ConnectDORDEDEXMotion_Click();
			});

			dialogBuilder.SetNegativeButton(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Cancel"), delegate (object senderAlert, DialogClickEventArgs args)
			{
				closeDialog();
			});
			Dialog dialog = dialogBuilder.Create();
			dialog.SetCanceledOnTouchOutside(false);
			dialog.Show();
		}

		void ConnectDORDEDEXMotion_Click()
		{
			Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:health wellness:open DORDEDEX Motion app",
             AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:health wellness:open DORDEDEX Motion app"));
			AndroidCommonUtils.OpenUpdateApp("motionapp", this.activity);
		}

		/// <summary>
		/// Has an empty body. Cancel still closes the dialog, because AlertDialog buttons dismiss
		/// it after their handler runs.
		/// </summary>
		private void closeDialog()
		{

		}

		private void UpdateLayoutForTextView(TextView textView)
		{
			LinearLayout.LayoutParams layoutParams = (LinearLayout.LayoutParams)textView.LayoutParameters;
			DisplayMetrics metrics = new DisplayMetrics();
			activity.WindowManager.DefaultDisplay.GetMetrics(metrics);

			float density = metrics.Density;
			// Adding 0.5 before truncating rounds to the nearest pixel: at density 2.0, 92*2+0.5 =
			// 184.5 gives 184px, and the margin 4*2+0.5 = 8.5 gives 8px.
			layoutParams.Width = (int)(92.0f * density + 0.5);
			layoutParams.Height = (int)(92.0f * density + 0.5);
			layoutParams.TopMargin += (int)(4.0f * density + 0.5);
			textView.LayoutParameters = layoutParams;
		}

		private void UndoUpdateLayoutForTextView(TextView textView)
		{
			LinearLayout.LayoutParams layoutParams = (LinearLayout.LayoutParams)textView.LayoutParameters;
			DisplayMetrics metrics = new DisplayMetrics();
			activity.WindowManager.DefaultDisplay.GetMetrics(metrics);

			float density = metrics.Density;
			// No rounding is added here, so at density 1.5, 150 is exact. The margin uses the same
			// rounding as the resize, so it subtracts exactly what was added.
			layoutParams.Width = (int)(100.0f * density);
			layoutParams.Height = (int)(100.0f * density);
			layoutParams.TopMargin -= (int)(4.0f * density + 0.5);
			textView.LayoutParameters = layoutParams;
		}

		private void UpdateFrequncyImageForTextView(int fillblocks, TextView textView)
		{
			// Values 0 to 6 choose fitness_0 to fitness_6; any other value, negative or above 6,
			// falls back to fitness_0.
			switch (fillblocks)
			{
				case 0:
					textView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.fitness_0);
					break;
				case 1:
					textView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.fitness_1);
					break;
				case 2:
					textView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.fitness_2);
					break;
				case 3:
					textView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.fitness_3);
					break;
				case 4:
					textView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.fitness_4);
					break;
				case 5:
					textView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.fitness_5);
					break;
				case 6:
					textView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.fitness_6);
					break;
				default:
					textView.Background = XamSvg.SvgFactory.GetDrawable(this.activity.Resources, Resource.Drawable.fitness_0);
					break;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// Passing the parent lets the row's layout params resolve, and false leaves attaching
			// the row to RecyclerView.
			View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fitness_daily_row, parent, false);
			return new MotionDailyViewHolder(itemView, this.activity);
		}
	}
}
