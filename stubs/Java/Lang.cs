// Stand-in for Mono.Android's java.lang bindings (Java.Lang.*) that the bindings and the app use:
// strings, classes, throwables, enums and the marker interfaces.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence : IJavaObject
    {
        int Length ();
    }

    public interface ICloneable : IJavaObject
    {
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String (string value)
        {
            this.value = value;
        }

        public override string ToString ()
        {
            return value;
        }

        public int Length ()
        {
            return value == null ? 0 : value.Length;
        }

        public override bool Equals (object obj)
        {
            return obj is String s && s.value == value;
        }

        public override int GetHashCode ()
        {
            return value == null ? 0 : value.GetHashCode ();
        }
    }

    public sealed class Class : Object
    {
        Class (Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }

        public string Name {
            get { return Type.FullName; }
        }

        public string SimpleName {
            get { return Type.Name; }
        }

        static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, Class> classes = new System.Collections.Concurrent.ConcurrentDictionary<Type, Class> ();

        // one Class per class, as the JVM has
        public static Class FromType (Type type)
        {
            return classes.GetOrAdd (type, t => new Class (t));
        }
    }

    /// <summary>A Java exception; like Xamarin's, it is a .NET exception too.</summary>
    public class Throwable : System.Exception, IJavaObject, Java.Interop.IJavaPeerable
    {
        public Throwable ()
        {
            Handle = Java.Interop.JavaSide.ToHandle (this);
        }

        public Throwable (string message) : base (message)
        {
            Handle = Java.Interop.JavaSide.ToHandle (this);
        }

        public Throwable (string message, Throwable cause) : base (message, cause)
        {
            Handle = Java.Interop.JavaSide.ToHandle (this);
        }

        protected Throwable (IntPtr javaReference, JniHandleOwnership transfer)
        {
            Handle = javaReference;
        }

        public IntPtr Handle { get; private set; }

        public Java.Interop.JniObjectReference PeerReference {
            get { return new Java.Interop.JniObjectReference (Handle); }
        }

        public virtual Java.Interop.JniPeerMembers JniPeerMembers {
            get { return null; }
        }

        public virtual string LocalizedMessage {
            get { return Message; }
        }

        public Throwable Cause {
            get { return InnerException as Throwable; }
        }

        public void PrintStackTrace ()
        {
            Console.Error.WriteLine (this);
        }

        public void Dispose ()
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception () { }
        public Exception (string message) : base (message) { }
        protected Exception (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException () { }
        public RuntimeException (string message) : base (message) { }
        protected RuntimeException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    public abstract class Enum : Object
    {
        protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual string Name () { return ToString (); }
        public virtual int Ordinal () { return 0; }
    }
}

namespace Java.Lang.Annotation
{
    public interface IAnnotation : IJavaObject
    {
    }
}

namespace Java.Lang.Reflect
{
    public interface IType : IJavaObject
    {
    }
}

namespace Java.Lang
{
    public interface IRunnable : IJavaObject
    {
        void Run ();
    }

    /// <summary>Xamarin's Runnable: wraps an Action.</summary>
    public sealed class Runnable : Object, IRunnable
    {
        readonly Action handler;

        public Runnable (Action handler)
        {
            this.handler = handler;
        }

        public void Run ()
        {
            handler ();
        }
    }

    /// <summary>Boxed numbers and booleans: values compare and print as their value.</summary>
    public abstract class Number : Object
    {
        protected abstract IConvertible Value { get; }
        public int IntValue () { return Value.ToInt32 (null); }
        public long LongValue () { return Value.ToInt64 (null); }
        public float FloatValue () { return Value.ToSingle (null); }
        public double DoubleValue () { return Value.ToDouble (null); }
        public override bool Equals (object obj) { return obj is Number n && n.GetType () == GetType () && Equals (n.Value, Value); }
        public override int GetHashCode () { return Value.GetHashCode (); }
        public override string ToString () { return Convert.ToString (Value, System.Globalization.CultureInfo.InvariantCulture); }

        internal static T Parse<T> (Func<T> parse, string text)
        {
            try {
                return parse ();
            } catch (System.Exception e) when (e is FormatException || e is OverflowException || e is ArgumentNullException) {
                throw new NumberFormatException ("For input string: \"" + text + "\"");
            }
        }
    }

    public sealed class Integer : Number
    {
        readonly int value;
        public Integer (int value) { this.value = value; }
        protected override IConvertible Value { get { return value; } }
        public static int ParseInt (string s) { return Parse (() => int.Parse (s, System.Globalization.CultureInfo.InvariantCulture), s); }
    }

    public sealed class Long : Number
    {
        readonly long value;
        public Long (long value) { this.value = value; }
        protected override IConvertible Value { get { return value; } }
        public static long ParseLong (string s) { return Parse (() => long.Parse (s, System.Globalization.CultureInfo.InvariantCulture), s); }
    }

    public sealed class Float : Number
    {
        readonly float value;
        public Float (float value) { this.value = value; }
        protected override IConvertible Value { get { return value; } }
        public static Float ValueOf (string s) { return new Float (Parse (() => float.Parse (s.Trim (), System.Globalization.CultureInfo.InvariantCulture), s)); }
    }

    public sealed class Boolean : Object
    {
        readonly bool value;
        public Boolean (bool value) { this.value = value; }
        public bool BooleanValue () { return value; }
        public override bool Equals (object obj) { return obj is Boolean b && b.value == value; }
        public override int GetHashCode () { return value.GetHashCode (); }
        public override string ToString () { return value ? "true" : "false"; }
    }

    /// <summary>java.lang.StringBuilder / StringBuffer over System.Text.StringBuilder.</summary>
    public class StringBuilder : Object, ICharSequence
    {
        readonly System.Text.StringBuilder sb;
        public StringBuilder () { sb = new System.Text.StringBuilder (); }
        public StringBuilder (string s) { sb = new System.Text.StringBuilder (s); }
        public StringBuilder Append (string s) { sb.Append (s); return this; }
        public StringBuilder Insert (int offset, string s) { sb.Insert (offset, s); return this; }
        public int Length () { return sb.Length; }
        public override string ToString () { return sb.ToString (); }
    }

    public sealed class StringBuffer : StringBuilder
    {
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException (string message) : base (message) { }
    }

    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException (string message) : base (message) { }
    }

    public class StringIndexOutOfBoundsException : RuntimeException
    {
        public StringIndexOutOfBoundsException (string message) : base (message) { }
    }

    /// <summary>java.lang.Runtime on a device without a shell: no program can be started.</summary>
    public sealed class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime ();
        public static Runtime GetRuntime () { return runtime; }

        public Process Exec (string [] command)
        {
            throw new Java.IO.IOException ("Cannot run program \"" + command [0] + "\": error=2, No such file or directory");
        }
    }

    public abstract class Process : Object
    {
        public abstract System.IO.Stream InputStream { get; }
        public abstract void Destroy ();
    }
}

namespace Java.Lang
{
    public class NullPointerException : RuntimeException
    {
        public NullPointerException () { }
        public NullPointerException (string message) : base (message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException () { }
        public IllegalStateException (string message) : base (message) { }
    }

    /// <summary>java.lang.System (Xamarin's JavaSystem): the clock and the line separator.</summary>
    public sealed class JavaSystem : Object
    {
        JavaSystem () { }
        public static long CurrentTimeMillis () { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds (); }
        public static long NanoTime () { return System.Diagnostics.Stopwatch.GetTimestamp () * (1000000000L / System.Diagnostics.Stopwatch.Frequency); }
        public static string LineSeparator () { return "\n"; }
    }
}
