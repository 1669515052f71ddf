// Stand-in for Mono.Android's Android.Runtime: the attributes and JNI helpers (JNIEnv, JValue, JavaList …)
// that binding code and the app use. There is no JVM: calls go to Java.Interop.JavaSide, the stand-in for it.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property
            | AttributeTargets.Field | AttributeTargets.Constructor | AttributeTargets.Enum | AttributeTargets.Struct, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute (string name)
        {
            Name = name;
        }

        public RegisterAttribute (string name, string signature, string connector)
            : this (name)
        {
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; set; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AnnotationAttribute : Attribute
    {
        public AnnotationAttribute (string javaName)
        {
            JavaName = javaName;
        }

        public string JavaName { get; private set; }
    }

    [AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers (string jniPeerTypeName, Type managedPeerType)
            : base (jniPeerTypeName, managedPeerType)
        {
        }

        public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
            : base (jniPeerTypeName, managedPeerType, isInterface)
        {
        }
    }

    /// <summary>One JNI call argument (the older form used by invokers): see JniArgumentValue.</summary>
    public struct JValue
    {
        public IntPtr l;
        public long j;
        public double d;

        public JValue (IntPtr value) : this () { l = value; }
        public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
        public JValue (bool value) : this () { j = value ? 1 : 0; }
        public JValue (int value) : this () { j = value; }
        public JValue (long value) : this () { j = value; }
        public JValue (float value) : this () { d = value; }
        public JValue (double value) : this () { d = value; }
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate (Delegate dlg)
        {
            return dlg;
        }
    }

    public static class JNIEnv
    {
        public static IntPtr NewString (string text)
        {
            return JavaSide.ToHandle (text);
        }

        public static string GetString (IntPtr value, JniHandleOwnership transfer)
        {
            var v = JavaSide.FromHandle (value);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaSide.DeleteRef (value);
            return v == null ? null : v.ToString ();
        }

        public static IntPtr ToLocalJniHandle (IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        public static IntPtr ToJniHandle (IJavaObject value)
        {
            return ToLocalJniHandle (value);
        }

        public static void DeleteLocalRef (IntPtr handle)
        {
            JavaSide.DeleteRef (handle);
        }

        public static void DeleteGlobalRef (IntPtr handle)
        {
        }

        public static IntPtr NewGlobalRef (IntPtr handle)
        {
            return handle;
        }

        public static IntPtr FindClass (string className)
        {
            return new JniType (className).PeerReference.Handle;
        }

        public static IntPtr GetObjectClass (IntPtr handle)
        {
            var v = JavaSide.FromHandle (handle);
            return v == null ? IntPtr.Zero : FindClass (v.GetType ().FullName);
        }

        public static bool IsInstanceOf (IntPtr handle, IntPtr klass)
        {
            return true;
        }

        public static string GetClassNameFromInstance (IntPtr handle)
        {
            var v = JavaSide.FromHandle (handle);
            return v == null ? null : v.GetType ().FullName;
        }

        public static IntPtr GetMethodID (IntPtr klass, string name, string signature)
        {
            return new IntPtr (1);
        }

        public static IntPtr GetStaticMethodID (IntPtr klass, string name, string signature)
        {
            return new IntPtr (1);
        }

        public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue [] parameters)
        {
            return JavaSide.NewHandle ();
        }

        public static IntPtr StartCreateInstance (Type type, string signature, params JValue [] parameters)
        {
            return JavaSide.NewHandle ();
        }

        public static void FinishCreateInstance (IntPtr instance, string signature, params JValue [] parameters)
        {
        }

        public static unsafe void CallVoidMethod (IntPtr instance, IntPtr method, JValue* parameters) { }
        public static void CallVoidMethod (IntPtr instance, IntPtr method, params JValue [] parameters) { }
        public static unsafe IntPtr CallObjectMethod (IntPtr instance, IntPtr method, JValue* parameters) { return IntPtr.Zero; }
        public static IntPtr CallObjectMethod (IntPtr instance, IntPtr method, params JValue [] parameters) { return IntPtr.Zero; }
        public static unsafe bool CallBooleanMethod (IntPtr instance, IntPtr method, JValue* parameters) { return false; }
        public static bool CallBooleanMethod (IntPtr instance, IntPtr method, params JValue [] parameters) { return false; }
        public static unsafe int CallIntMethod (IntPtr instance, IntPtr method, JValue* parameters) { return 0; }
        public static int CallIntMethod (IntPtr instance, IntPtr method, params JValue [] parameters) { return 0; }

        public static Array GetArray (IntPtr array, JniHandleOwnership transfer, Type elementType)
        {
            var v = JavaSide.FromHandle (array) as Array;
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaSide.DeleteRef (array);
            return v;
        }

        public static T [] GetArray<T> (IntPtr array)
        {
            return JavaSide.FromHandle (array) as T [];
        }

        public static IntPtr NewArray<T> (T [] array)
        {
            return JavaSide.ToHandle (array);
        }
    }

    /// <summary>A java.util.List as seen from C#: here a plain list that Java and C# share.</summary>
    public class JavaList<T> : Java.Lang.Object, IList<T>
    {
        readonly List<T> items;

        public JavaList ()
        {
            items = new List<T> ();
        }

        public JavaList (IEnumerable<T> items)
        {
            this.items = new List<T> (items);
        }

        public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
            items = new List<T> ();
        }

        public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
        {
            var v = JavaSide.FromHandle (handle);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaSide.DeleteRef (handle);
            var list = v as IList<T>;
            if (list != null || v == null)
                return list;
            var e = v as IEnumerable;
            var r = new JavaList<T> ();
            if (e != null)
                foreach (var x in e)
                    r.Add ((T) x);
            return r;
        }

        public static IntPtr ToLocalJniHandle (IList<T> items)
        {
            return JavaSide.ToHandle (items);
        }

        public T this [int index] { get { return items [index]; } set { items [index] = value; } }
        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add (T item) { items.Add (item); }
        public void Clear () { items.Clear (); }
        public bool Contains (T item) { return items.Contains (item); }
        public void CopyTo (T [] array, int arrayIndex) { items.CopyTo (array, arrayIndex); }
        public IEnumerator<T> GetEnumerator () { return items.GetEnumerator (); }
        IEnumerator IEnumerable.GetEnumerator () { return items.GetEnumerator (); }
        public int IndexOf (T item) { return items.IndexOf (item); }
        public void Insert (int index, T item) { items.Insert (index, item); }
        public bool Remove (T item) { return items.Remove (item); }
        public void RemoveAt (int index) { items.RemoveAt (index); }
    }

    /// <summary>A Java array as seen from C#.</summary>
    public static class JavaArray<T>
    {
        public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
        {
            return JavaList<T>.FromJniHandle (handle, transfer);
        }

        public static IntPtr ToLocalJniHandle (IList<T> items)
        {
            return JavaSide.ToHandle (items);
        }
    }

    public static class Extensions
    {
        public static T JavaCast<T> (this IJavaObject instance) where T : class, IJavaObject
        {
            if (instance == null)
                return null;
            return (instance as T) ?? (T) JavaSide.GetObject (instance.Handle, typeof (T));
        }
    }
}

namespace Android.Runtime
{
    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs (Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        /// <summary>Raised for an exception that nothing caught (the host raises it).</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        public static bool RaiseUnhandledException (Exception e)
        {
            var args = new RaiseThrowableEventArgs (e);
            var h = UnhandledExceptionRaiser;
            if (h != null)
                h (null, args);
            return args.Handled;
        }
    }

    public static class CharSequence
    {
        public static Java.Lang.ICharSequence [] ArrayFromStringArray (string [] values)
        {
            return values == null ? null : Array.ConvertAll (values, v => (Java.Lang.ICharSequence) new Java.Lang.String (v));
        }
    }
}
