// Stand-in for Android.Animation.ValueAnimator and ArgbEvaluator: there is no frame clock, so a started animator
// computes its first frame (fraction 0) and tells its Update listeners, as Android's start() does; Cancel stops it.
using System;
using Android.Runtime;

namespace Android.Animation
{
    public enum ValueAnimatorRepeatMode { Restart = 1, Reverse = 2 }

    public partial interface ITypeEvaluator : IJavaObject
    {
        Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue);
    }

    public partial class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator
    {
        public ArgbEvaluator() { }
        protected ArgbEvaluator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
        {
            int s = (int)startValue, e = (int)endValue, result = 0;
            for (int shift = 0; shift < 32; shift += 8)
            {
                int a = (s >> shift) & 0xff, b = (e >> shift) & 0xff;
                result |= ((int)Math.Round(a + fraction * (b - a)) & 0xff) << shift;
            }
            return result;
        }
    }

    public abstract partial class Animator : Java.Lang.Object
    {
        protected Animator() { }
        protected Animator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool IsRunning { get; protected set; }
        public virtual void Start() => IsRunning = true;
        public virtual void Cancel() => IsRunning = false;
    }

    public partial class ValueAnimator : Animator
    {
        public const int Infinite = -1;
        Java.Lang.Object[] values;
        ITypeEvaluator evaluator;

        public ValueAnimator() { }
        protected ValueAnimator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ValueAnimatorRepeatMode RepeatMode { get; set; } = ValueAnimatorRepeatMode.Restart;
        public int RepeatCount { get; set; }
        public Java.Lang.Object AnimatedValue { get; private set; }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public void SetEvaluator(ITypeEvaluator value) => evaluator = value;
        public void SetObjectValues(params Java.Lang.Object[] values) => this.values = values;

        public override void Start()
        {
            base.Start();
            if (values == null || values.Length == 0) return;
            AnimatedValue = evaluator != null && values.Length > 1 ? evaluator.Evaluate(0f, values[0], values[1]) : values[0];
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }

        public partial class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
            public ValueAnimator Animation { get; }
        }
    }
}
