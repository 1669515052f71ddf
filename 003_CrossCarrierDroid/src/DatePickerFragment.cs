/*
 * Shows a date picker dialog that cannot go earlier than the earliest delivery date, and passes
 * the chosen date to the callback given to NewInstance. Create it through NewInstance so the
 * callback is set before the dialog is shown.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
	public class DatePickerFragment : DialogFragment, DatePickerDialog.IOnDateSetListener
	{
		// TAG can be any string of your choice.
		public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();

		DateTime dateTime;

		// Initialize this value to prevent NullReferenceExceptions.
		Action<DateTime> _dateSelectedHandler = delegate { };

		public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected)
		{
			DatePickerFragment frag = new DatePickerFragment();
			frag._dateSelectedHandler = onDateSelected;
			return frag;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			DateTime currently = DateTime.Now;
			dateTime = MOMUtilities.GetEarliestAvailableDeliveryDate();

			// Android months are zero-based, so March (3) is passed as 2; the picker opens on
			// today's date.
			DatePickerDialog dialog = new DatePickerDialog(Activity,
							this,
							currently.Year,
							currently.Month - 1,
							currently.Day);

			dialog.DatePicker.MinDate = DateUtilities.GetDateInMilliseconds(dateTime);
			return dialog;
		}

		public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
		{
			// Adding 1 undoes the zero-based month, so picker value 2 becomes March.
			var selectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth);
			Log.Debug(TAG, selectedDate.ToLongDateString());
			_dateSelectedHandler(selectedDate);
		}

	}//end of class
}
