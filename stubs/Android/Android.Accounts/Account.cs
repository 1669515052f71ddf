// Stand-in for Android.Accounts.Account: a name and type.
using System;
using Android.Runtime;

namespace Android.Accounts
{
    public partial class Account : Java.Lang.Object
    {
        public Account(string name, string type) { Name = name; Type = type; }
        protected Account(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Name { get; }
        public string Type { get; }
    }
}
