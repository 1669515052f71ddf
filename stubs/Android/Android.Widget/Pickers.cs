// Stand-in for Android.Widget.DatePicker, TimePicker and NumberPicker: they keep the value the host sets
// (UpdateDate / Hour / Value, clamped to the limits) and fire their change events.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public partial class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : this(context, null) { }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { var t = DateTime.Today; Year = t.Year; Month = t.Month - 1; DayOfMonth = t.Day; }
        protected DatePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Year { get; private set; }
        // 0-based, as Android's
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }
        // milliseconds since 1970 (UTC), 0 = none
        public long MinDate { get; set; }
        public long MaxDate { get; set; }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            var d = new DateTime(year, 1, 1).AddMonths(month).AddDays(dayOfMonth - 1);
            long ms = (long)(DateTime.SpecifyKind(d, DateTimeKind.Utc) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            if (MinDate != 0 && ms < MinDate - 86400000L + 1) d = FromMillis(MinDate);
            if (MaxDate != 0 && ms > MaxDate) d = FromMillis(MaxDate);
            Year = d.Year; Month = d.Month - 1; DayOfMonth = d.Day;
        }

        static DateTime FromMillis(long ms) => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ms).ToLocalTime().Date;
    }

    public partial class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : this(context, null) { }
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { var n = DateTime.Now; Hour = n.Hour; Minute = n.Minute; }
        protected TimePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Hour { get; set; }
        public int Minute { get; set; }
        public bool Is24HourView { get; set; }
    }

    public partial class NumberPicker : LinearLayout
    {
        int value;

        public NumberPicker(Context context) : base(context) { }
        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected NumberPicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial class ValueChangeEventArgs : EventArgs
        {
            public ValueChangeEventArgs(NumberPicker picker, int oldVal, int newVal) { Picker = picker; OldVal = oldVal; NewVal = newVal; }
            public NumberPicker Picker { get; }
            public int OldVal { get; }
            public int NewVal { get; }
        }

        public event EventHandler<ValueChangeEventArgs> ValueChanged;
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public bool WrapSelectorWheel { get; set; } = true;
        string[] displayed;
        public void SetDisplayedValues(string[] displayedValues) => displayed = displayedValues;
        public string[] GetDisplayedValues() => displayed;

        // set by the app: no event (as Android's setValue)
        public int Value { get => value; set => this.value = Math.Max(MinValue, Math.Min(MaxValue, value)); }

        // Stand-in only: the host turns the wheel to a value.
        public void HostSetValue(int newValue)
        {
            int old = value;
            Value = newValue;
            if (old != value) ValueChanged?.Invoke(this, new ValueChangeEventArgs(this, old, value));
        }
    }
}
