// Stand-in for Java.Lang.Object, the base of every Java peer in Xamarin.Android. There is no JVM:
// a peer is the managed object itself, and its Handle is only an identity (see JavaSide).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public partial class Object : IDisposable, IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

        public Object()
        {
            SetHandle (JavaSide.NewHandle (), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle (handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        public JniObjectReference PeerReference {
            get { return new JniObjectReference (Handle); }
        }

        public virtual JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected virtual IntPtr ThresholdClass {
            get { return JniPeerMembers.JniPeerType.PeerReference.Handle; }
        }

        protected virtual Type ThresholdType {
            get { return GetType (); }
        }

        public Class Class {
            get { return Class.FromType (GetType ()); }
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (value != IntPtr.Zero)
                JavaSide.RegisterPeer (value, this);
        }

        public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return (T) JavaSide.GetObject (handle, typeof (T));
        }

        public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return (T) JavaSide.GetObject (handle, typeof (T));
        }

        public static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            return JavaSide.GetObject (handle, type ?? typeof (Object));
        }

        public static implicit operator Object (string value)
        {
            return value == null ? null : new Java.Lang.String (value);
        }

        public static implicit operator Object (int value) { return new Integer (value); }
        public static implicit operator Object (long value) { return new Long (value); }
        public static implicit operator Object (float value) { return new Float (value); }
        public static implicit operator Object (bool value) { return new Boolean (value); }

        public static explicit operator string (Object value)
        {
            return value == null ? null : value.ToString ();
        }

        public static explicit operator int (Object value) { return ((Number) value).IntValue (); }
        public static explicit operator long (Object value) { return ((Number) value).LongValue (); }
        public static explicit operator float (Object value) { return ((Number) value).FloatValue (); }
        public static explicit operator bool (Object value) { return ((Boolean) value).BooleanValue (); }

        /// <summary>A Java array object of the values (FromArray) and the values back (ToArray).</summary>
        public static Object FromArray<T> (T [] value)
        {
            return value == null ? null : new Android.Runtime.JavaList<T> (value);
        }

        public T [] ToArray<T> ()
        {
            var items = this as System.Collections.IEnumerable;
            if (items == null)
                throw new InvalidCastException ("Unable to convert instance of type '" + GetType ().FullName + "' to an array.");
            var list = new System.Collections.Generic.List<T> ();
            foreach (var x in items) {
                if (x is T t)
                    list.Add (t);
                else if (typeof (T) == typeof (string))
                    list.Add ((T) (object) x?.ToString ());
                else if (x is string str && typeof (T).IsAssignableFrom (typeof (Java.Lang.String)))
                    list.Add ((T) (object) new Java.Lang.String (str));
                else
                    list.Add ((T) x);
            }
            return list.ToArray ();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }
}
