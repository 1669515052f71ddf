// Stand-in for Android.Widget.RatingBar and RadioButton; the host sets a rating (HostRate), which fires RatingBarChange.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public partial class RatingBar : ProgressBar
    {
        public RatingBar(Context context) : base(context) { }
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RatingBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial class RatingBarChangeEventArgs : EventArgs
        {
            public RatingBarChangeEventArgs(RatingBar ratingBar, float rating, bool fromUser) { RatingBar = ratingBar; Rating = rating; FromUser = fromUser; }
            public RatingBar RatingBar { get; }
            public float Rating { get; }
            public bool FromUser { get; }
        }

        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;
        float rating;
        public int NumStars { get; set; } = 5;
        public float StepSize { get; set; } = 0.5f;
        public bool IsIndicator { get; set; }

        public float Rating
        {
            get => rating;
            set { var r = Math.Max(0, Math.Min(NumStars, value)); if (r == rating) return; rating = r; RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs(this, r, false)); }
        }

        // Stand-in only: the host taps a rating.
        public bool HostRate(float value)
        {
            if (IsIndicator || !Enabled) return false;
            var r = Math.Max(0, Math.Min(NumStars, value));
            rating = r;
            RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs(this, r, true));
            return true;
        }
    }

    public partial class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // a tap checks it; it is not unchecked by a tap
        public override bool PerformClick() { if (!Enabled) return false; if (!Checked) Checked = true; return true; }
    }
}
