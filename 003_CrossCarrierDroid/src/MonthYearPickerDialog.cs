/*
 * Shows a month-and-year chooser in an alert dialog and passes the chosen month, as the first day
 * of that month, to a MotionDetailsFragment. NewInstance stores the starting month and year on a
 * new instance and keeps the target fragment in a static field. OnCreateDialog builds both pickers
 * from those values. Every picker change runs ValidateSelectedMonthYear, which moves a future
 * month back to the current one. OK sends the date to OnNewMonthSet, and Cancel dismisses the
 * instance held in the static field.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using Android.Views;
using Android.Content;


namespace CrossCarrier.Droid
{
	public class MonthYearPickerDialog : Android.Support.V4.App.DialogFragment
	{
		NumberPicker monthPicker;
		NumberPicker yearPicker;
		/// <summary>
		/// -1 means no start value was given, and OnCreateDialog then uses the current month or
		/// year.
		/// </summary>
		public int monthVal = -1;
		public int yearVal = -1;
		/// <summary>
		/// Static and shared by all instances, so the last NewInstance call decides which dialog
		/// the Cancel handler dismisses and which fragment OK reports to.
		/// </summary>
		public static MonthYearPickerDialog dialogFrag;
		private static MotionDetailsFragment _parentFrg;

		public static MonthYearPickerDialog NewInstance(DateTime dateTime, MotionDetailsFragment fragment)
		{
			dialogFrag = new MonthYearPickerDialog();
			dialogFrag.monthVal = dateTime.Month;
			dialogFrag.yearVal = dateTime.Year;
			_parentFrg = fragment;
			return dialogFrag;
		}

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
			var builder = new AlertDialog.Builder(Activity);
                                  

			View view = Activity.LayoutInflater.Inflate(Resource.Layout.month_year_picker_layout, null);
			monthPicker = (NumberPicker)view.FindViewById(Resource.Id.monthPicker);
			yearPicker = (NumberPicker)view.FindViewById(Resource.Id.yearPicker);

			monthPicker.MinValue = 1;
			monthPicker.MaxValue = 12;
			if (monthVal != -1)
			{
				monthPicker.Value = monthVal;
			}
			else
			{
				monthPicker.Value = DateTime.Now.Month;
			}

			// Labels are indexed from MinValue, so value 1 shows "Jan" and 12 shows "Dec".
			monthPicker.SetDisplayedValues(new string[] { "Jan", "Feb", "Mar", "Apr", "May", "June", "July", "Aug", "Sep", "Oct", "Nov", "Dec" });

			yearPicker.MinValue = Convert.ToInt32("2018");
			// The range ends at the current year, so the year picker cannot go past it; the month
			// check below covers later months of this year.
			yearPicker.MaxValue = DateTime.Now.Year;
			if (yearVal != -1)
			{
				yearPicker.Value = yearVal;
			}
			else
			{
				yearPicker.Value = DateTime.Now.Year;
			}

			yearPicker.ValueChanged += ValidateSelectedMonthYear;
			monthPicker.ValueChanged += ValidateSelectedMonthYear;
			var builderOK = new AlertDialog.Builder(Activity);
            builderOK.SetTitle(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Motion_Details_Select_MonthYear"));
			builderOK.SetView(view);

            builderOK.SetNegativeButton(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Cancel"), delegate (object s, DialogClickEventArgs a)
            {
                if (dialogFrag != null)
                {
                    if (dialogFrag.IsVisible)
                    {
                        dialogFrag.Dismiss();
                    }
                }
            });

			builderOK.SetPositiveButton(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_OK"), delegate (object s, DialogClickEventArgs a)
			{
				if (_parentFrg != null)
				{
					// The day is fixed at 1, so choosing Mar 2019 gives 2019-03-01.
					DateTime selDate = new DateTime(yearPicker.Value, monthPicker.Value, 1);
					_parentFrg.OnNewMonthSet(selDate);
				}
			});
			return builderOK.Create();
		}

		void ValidateSelectedMonthYear(object sender, EventArgs e)
		{
			// Day 1 keeps the current month valid: on 2019-05-10, May gives 2019-05-01, which is
			// not after now and is kept, while June gives 2019-06-01 and both pickers reset to May
			// 2019.
			DateTime selectedDate = new DateTime(yearPicker.Value, monthPicker.Value, 1);
			DateTime toDayDate = DateTime.Now;
			if (DateTime.Compare(selectedDate, DateTime.Now) > 0)
			{
				yearPicker.Value = toDayDate.Year;
				monthPicker.Value = toDayDate.Month;
			}
		}
	}
}
