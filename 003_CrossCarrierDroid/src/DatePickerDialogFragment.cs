using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Shows a date picker set to the given date; the chosen date goes to the caller's OnDateSet
    /// (the claim forms' date of service).
    /// </summary>
    public class DatePickerDialogFragment : Android.Support.V4.App.DialogFragment
    {
        readonly Context context;
        readonly DateTime date;
        readonly DatePickerDialog.IOnDateSetListener listener;

        public DatePickerDialogFragment()
        {
        }

        public DatePickerDialogFragment(Context context, DateTime date, DatePickerDialog.IOnDateSetListener listener)
        {
            this.context = context;
            this.date = date;
            this.listener = listener;
            var args = new Bundle();
            args.PutLong("date", date.Ticks);
            Arguments = args;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var shown = Arguments != null && Arguments.ContainsKey("date") ? new DateTime(Arguments.GetLong("date")) : date;
            return new DatePickerDialog(context ?? Activity, listener ?? Activity as DatePickerDialog.IOnDateSetListener, shown.Year, shown.Month - 1, shown.Day);
        }
    }
}
