// Stand-in for Android.Views.InputMethods.InputMethodManager: there is no soft keyboard; it records whether one was asked for.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    [Flags]
    public enum ShowFlags { Implicit = 1, Forced = 2 }

    public partial class InputMethodManager : Java.Lang.Object
    {
        // Stand-in only: the one the host's Context.GetSystemService(InputMethodService) gives.
        public static readonly InputMethodManager Instance = new InputMethodManager();
        InputMethodManager() { }
        protected InputMethodManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Stand-in only: whether the app last asked for the keyboard to show.
        public bool KeyboardShown { get; private set; }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { bool was = KeyboardShown; KeyboardShown = false; return was; }
        public bool ShowSoftInput(View view, ShowFlags flags) { KeyboardShown = true; return true; }
    }
}
