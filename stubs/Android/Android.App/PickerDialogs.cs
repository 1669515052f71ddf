// Stand-in for Android.App.DatePickerDialog, TimePickerDialog and ProgressDialog: dialogs on the host's list; the host
// sets the picker (DatePicker.UpdateDate / TimePicker.Hour, Minute) and presses "OK", which calls the listener.
using System;
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
    public partial class DatePickerDialog : AlertDialog
    {
        readonly IOnDateSetListener listener;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            this.listener = listener;
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, month, dayOfMonth);
            SetContentView(DatePicker);
            AddButton("OK", (int)DialogButtonType.Positive, (s, e) => DateSetNow(), null);
            AddButton("Cancel", (int)DialogButtonType.Negative, null, null);
        }
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : this(context, (IOnDateSetListener)null, year, monthOfYear, dayOfMonth) { DateSet += callBack; }
        protected DatePickerDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial interface IOnDateSetListener : IJavaObject { void OnDateSet(DatePicker view, int year, int month, int dayOfMonth); }

        public partial class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DatePicker view, int year, int month, int dayOfMonth) { View = view; Year = year; Month = month; DayOfMonth = dayOfMonth; }
            public DatePicker View { get; }
            public int Year { get; }
            public int Month { get; }
            public int DayOfMonth { get; }
            public DateTime Date => new DateTime(Year, Month + 1, DayOfMonth);
        }

        public event EventHandler<DateSetEventArgs> DateSet;
        public DatePicker DatePicker { get; }
        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);

        void DateSetNow()
        {
            var p = DatePicker;
            listener?.OnDateSet(p, p.Year, p.Month, p.DayOfMonth);
            DateSet?.Invoke(this, new DateSetEventArgs(p, p.Year, p.Month, p.DayOfMonth));
        }
    }

    public partial class TimePickerDialog : AlertDialog
    {
        readonly IOnTimeSetListener listener;
        readonly TimePicker picker;

        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            this.listener = listener;
            picker = new TimePicker(context) { Hour = hourOfDay, Minute = minute, Is24HourView = is24HourView };
            SetContentView(picker);
            AddButton("OK", (int)DialogButtonType.Positive, (s, e) => TimeSetNow(), null);
            AddButton("Cancel", (int)DialogButtonType.Negative, null, null);
        }
        protected TimePickerDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial interface IOnTimeSetListener : IJavaObject { void OnTimeSet(TimePicker view, int hourOfDay, int minute); }

        public void UpdateTime(int hourOfDay, int minuteOfHour) { picker.Hour = hourOfDay; picker.Minute = minuteOfHour; }
        void TimeSetNow() => listener?.OnTimeSet(picker, picker.Hour, picker.Minute);
    }

    public partial class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public ProgressDialog(Context context, int theme) : base(context) { }
        protected ProgressDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool Indeterminate { get; set; }

        public static ProgressDialog Show(Context context, string title, string message) => Show(context, title, message, false, false);
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate) => Show(context, title, message, indeterminate, false);
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable)
        {
            var d = new ProgressDialog(context) { Indeterminate = indeterminate };
            d.SetTitle(title);
            d.SetMessage(message);
            d.SetCancelable(cancelable);
            d.Show();
            return d;
        }
    }
}
