// Stand-in for Android.Net.ConnectivityManager and NetworkInfo: the host is online (network reachability is what
// .NET's own NetworkInterface reports).
using System;
using Android.Runtime;

namespace Android.Net
{
    public partial class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager() { }
        protected ConnectivityManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual NetworkInfo ActiveNetworkInfo => System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? new NetworkInfo() : null;
    }

    public partial class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo() { }
        protected NetworkInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool IsConnected => true;
    }
}
