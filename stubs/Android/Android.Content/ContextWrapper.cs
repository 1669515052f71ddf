// Stand-in for Android.Content.ContextWrapper: a Context that hands its calls to a base context.
using System;
using Android.Runtime;

namespace Android.Content
{
    public partial class ContextWrapper : Context
    {
        Context baseContext;

        public ContextWrapper(Context @base) { baseContext = @base; }
        protected ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context BaseContext => baseContext;
        protected virtual void AttachBaseContext(Context @base) { baseContext = @base; }
        internal void Attach(Context @base) => AttachBaseContext(@base);
    }
}
