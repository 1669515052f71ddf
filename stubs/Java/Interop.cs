// Stand-in for Java.Interop (the JNI layer under Xamarin.Android's bindings): the types that generated
// binding code compiles against. Calls go to JavaSide, the stand-in for the JVM.
using System;
using Android.Runtime;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute (string [] typeParameters)
        {
            TypeParameters = typeParameters;
        }

        public JavaTypeParametersAttribute (Type [] typeParameters)
        {
            TypeParameters = Array.ConvertAll (typeParameters, t => t.FullName);
        }

        public string [] TypeParameters { get; private set; }
    }

    public enum JniObjectReferenceType
    {
        Invalid = 0,
        Local = 1,
        Global = 2,
        WeakGlobal = 3,
    }

    public struct JniObjectReference
    {
        public JniObjectReference (IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
        {
            Handle = handle;
            Type = type;
        }

        public IntPtr Handle { get; private set; }
        public JniObjectReferenceType Type { get; private set; }
        public bool IsValid { get { return Handle != IntPtr.Zero; } }

        public static void Dispose (ref JniObjectReference reference)
        {
            JavaSide.DeleteRef (reference.Handle);
            reference = default (JniObjectReference);
        }

        public static void Dispose (ref JniObjectReference reference, JniObjectReferenceOptions options)
        {
            Dispose (ref reference);
        }
    }

    [Flags]
    public enum JniObjectReferenceOptions
    {
        None = 0,
        Copy = 1,
        CopyAndDispose = 3,
        CopyAndDoNotRegister = 5,
    }

    /// <summary>One JNI call argument: a handle (l), an integral value (j) or a floating one (d).</summary>
    public struct JniArgumentValue
    {
        public IntPtr l;
        public long j;
        public double d;

        public JniArgumentValue (IntPtr value) : this () { l = value; }
        public JniArgumentValue (JniObjectReference value) : this () { l = value.Handle; }
        public JniArgumentValue (IJavaPeerable value) : this () { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }
        public JniArgumentValue (bool value) : this () { j = value ? 1 : 0; }
        public JniArgumentValue (sbyte value) : this () { j = value; }
        public JniArgumentValue (char value) : this () { j = value; }
        public JniArgumentValue (short value) : this () { j = value; }
        public JniArgumentValue (int value) : this () { j = value; }
        public JniArgumentValue (long value) : this () { j = value; }
        public JniArgumentValue (float value) : this () { d = value; }
        public JniArgumentValue (double value) : this () { d = value; }
    }

    public class JniType
    {
        IntPtr handle;

        public JniType (string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public JniObjectReference PeerReference {
            get {
                if (handle == IntPtr.Zero)
                    handle = JavaSide.ToHandle (this);
                return new JniObjectReference (handle, JniObjectReferenceType.Global);
            }
        }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface = false)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType (jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods (this);
            StaticMethods = new JniStaticMethods (this);
            InstanceFields = new JniInstanceFields (this);
            StaticFields = new JniStaticFields (this);
        }

        public string JniPeerTypeName { get; private set; }
        public Type ManagedPeerType { get; private set; }
        public JniType JniPeerType { get; private set; }
        public JniInstanceMethods InstanceMethods { get; private set; }
        public JniStaticMethods StaticMethods { get; private set; }
        public JniInstanceFields InstanceFields { get; private set; }
        public JniStaticFields StaticFields { get; private set; }
    }

    public sealed class JniInstanceMethods
    {
        readonly JniPeerMembers members;

        internal JniInstanceMethods (JniPeerMembers members)
        {
            this.members = members;
        }

        public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
        {
            return new JniObjectReference (JavaSide.NewHandle (), JniObjectReferenceType.Local);
        }

        public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JavaSide.Constructed (members, constructorSignature, self, parameters);
        }

        public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, self, parameters);
        }

        public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, self, parameters);
            return default (JniObjectReference);
        }

        public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, self, parameters);
            return default (bool);
        }

        public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, self, parameters);
            return default (int);
        }

        public unsafe long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, self, parameters);
            return default (long);
        }

        public unsafe float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, self, parameters);
            return default (float);
        }

        public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, self, parameters);
            return default (double);
        }
    }

    public sealed class JniStaticMethods
    {
        readonly JniPeerMembers members;

        internal JniStaticMethods (JniPeerMembers members)
        {
            this.members = members;
        }

        public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, null, parameters);
        }

        public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, null, parameters);
            return default (JniObjectReference);
        }

        public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, null, parameters);
            return default (bool);
        }

        public unsafe int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, null, parameters);
            return default (int);
        }

        public unsafe long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, null, parameters);
            return default (long);
        }

        public unsafe float InvokeSingleMethod (string encodedMember, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, null, parameters);
            return default (float);
        }

        public unsafe double InvokeDoubleMethod (string encodedMember, JniArgumentValue* parameters)
        {
            JavaSide.Invoked (members, encodedMember, null, parameters);
            return default (double);
        }
    }

    /// <summary>Instance fields of Java objects: they keep what is stored in them.</summary>
    public sealed class JniInstanceFields
    {
        readonly JniPeerMembers members;

        internal JniInstanceFields (JniPeerMembers members)
        {
            this.members = members;
        }

        public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self)
        {
            return new JniObjectReference (JavaSide.ToHandle (JavaSide.GetField (self, encodedMember)), JniObjectReferenceType.Local);
        }

        public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value)
        {
            JavaSide.SetField (self, encodedMember, JavaSide.FromHandle (value.Handle));
        }

        public bool GetBooleanValue (string encodedMember, IJavaPeerable self)
        {
            var v = JavaSide.GetField (self, encodedMember);
            return v is bool ? (bool) v : default (bool);
        }

        public void SetValue (string encodedMember, IJavaPeerable self, bool value)
        {
            JavaSide.SetField (self, encodedMember, value);
        }

        public int GetInt32Value (string encodedMember, IJavaPeerable self)
        {
            var v = JavaSide.GetField (self, encodedMember);
            return v is int ? (int) v : default (int);
        }

        public void SetValue (string encodedMember, IJavaPeerable self, int value)
        {
            JavaSide.SetField (self, encodedMember, value);
        }

        public long GetInt64Value (string encodedMember, IJavaPeerable self)
        {
            var v = JavaSide.GetField (self, encodedMember);
            return v is long ? (long) v : default (long);
        }

        public void SetValue (string encodedMember, IJavaPeerable self, long value)
        {
            JavaSide.SetField (self, encodedMember, value);
        }

        public float GetSingleValue (string encodedMember, IJavaPeerable self)
        {
            var v = JavaSide.GetField (self, encodedMember);
            return v is float ? (float) v : default (float);
        }

        public void SetValue (string encodedMember, IJavaPeerable self, float value)
        {
            JavaSide.SetField (self, encodedMember, value);
        }

        public double GetDoubleValue (string encodedMember, IJavaPeerable self)
        {
            var v = JavaSide.GetField (self, encodedMember);
            return v is double ? (double) v : default (double);
        }

        public void SetValue (string encodedMember, IJavaPeerable self, double value)
        {
            JavaSide.SetField (self, encodedMember, value);
        }
    }

    /// <summary>Static fields of Java classes: they keep what is stored in them.</summary>
    public sealed class JniStaticFields
    {
        readonly JniPeerMembers members;

        internal JniStaticFields (JniPeerMembers members)
        {
            this.members = members;
        }

        string Key (string encodedMember)
        {
            return members.JniPeerTypeName + "." + encodedMember;
        }

        public JniObjectReference GetObjectValue (string encodedMember)
        {
            return new JniObjectReference (JavaSide.ToHandle (JavaSide.GetField (null, Key (encodedMember))), JniObjectReferenceType.Local);
        }

        public void SetValue (string encodedMember, JniObjectReference value)
        {
            JavaSide.SetField (null, Key (encodedMember), JavaSide.FromHandle (value.Handle));
        }

        public bool GetBooleanValue (string encodedMember)
        {
            var v = JavaSide.GetField (null, Key (encodedMember));
            return v is bool ? (bool) v : default (bool);
        }

        public void SetValue (string encodedMember, bool value)
        {
            JavaSide.SetField (null, Key (encodedMember), value);
        }

        public int GetInt32Value (string encodedMember)
        {
            var v = JavaSide.GetField (null, Key (encodedMember));
            return v is int ? (int) v : default (int);
        }

        public void SetValue (string encodedMember, int value)
        {
            JavaSide.SetField (null, Key (encodedMember), value);
        }

        public long GetInt64Value (string encodedMember)
        {
            var v = JavaSide.GetField (null, Key (encodedMember));
            return v is long ? (long) v : default (long);
        }

        public void SetValue (string encodedMember, long value)
        {
            JavaSide.SetField (null, Key (encodedMember), value);
        }

        public float GetSingleValue (string encodedMember)
        {
            var v = JavaSide.GetField (null, Key (encodedMember));
            return v is float ? (float) v : default (float);
        }

        public void SetValue (string encodedMember, float value)
        {
            JavaSide.SetField (null, Key (encodedMember), value);
        }

        public double GetDoubleValue (string encodedMember)
        {
            var v = JavaSide.GetField (null, Key (encodedMember));
            return v is double ? (double) v : default (double);
        }

        public void SetValue (string encodedMember, double value)
        {
            JavaSide.SetField (null, Key (encodedMember), value);
        }
    }
}

namespace Java.Interop
{
    /// <summary>Xamarin's [Export]: makes a method callable from Java (here: from the WebView's JavaScript bridge stand-in).</summary>
    [AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute () { }
        public ExportAttribute (string name) { Name = name; }
        public string Name { get; private set; }
        public Type [] Throws { get; set; }
        public string SuperArgumentsString { get; set; }
    }
}
