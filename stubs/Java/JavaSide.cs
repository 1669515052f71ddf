// Stand-in for the JVM behind Xamarin.Android's JNI layer. There is no Java VM here: a JNI handle is a
// number that names a managed object (a Java.Lang.Object peer, or a string / list / array passed as a local
// reference). Bound calls into Java answer with defaults (null / 0 / false) – except what the Java libraries
// behind the app's bindings are asked to do (see HsidSdk.cs), and fields, which keep what is stored in them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Interop
{
    public static class JavaSide
    {
        static readonly object sync = new object ();
        static long next = 0x10000;
        static int sweepAt = 4096;
        static readonly Dictionary<IntPtr, WeakReference> peers = new Dictionary<IntPtr, WeakReference> ();
        static readonly Dictionary<IntPtr, object> locals = new Dictionary<IntPtr, object> ();
        static readonly ConditionalWeakTable<object, Dictionary<string, object>> instanceFields = new ConditionalWeakTable<object, Dictionary<string, object>> ();
        static readonly Dictionary<string, object> staticFields = new Dictionary<string, object> ();

        public static IntPtr NewHandle ()
        {
            lock (sync)
                return new IntPtr (++next);
        }

        public static void RegisterPeer (IntPtr handle, object peer)
        {
            lock (sync) {
                WeakReference w;
                if (!peers.TryGetValue (handle, out w) || !w.IsAlive)
                    peers [handle] = new WeakReference (peer);
                if (peers.Count > sweepAt) {
                    foreach (var dead in peers.Where (p => !p.Value.IsAlive).Select (p => p.Key).ToList ())
                        peers.Remove (dead);
                    sweepAt = Math.Max (4096, peers.Count * 2);
                }
            }
        }

        /// <summary>A handle for a value passed to Java: a peer's own handle, or a new local reference.</summary>
        public static IntPtr ToHandle (object value)
        {
            if (value == null)
                return IntPtr.Zero;
            var peer = value as IJavaObject;
            if (peer != null && peer.Handle != IntPtr.Zero)
                return peer.Handle;
            var h = NewHandle ();
            lock (sync)
                locals [h] = value;
            return h;
        }

        public static object FromHandle (IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (sync) {
                object value;
                if (locals.TryGetValue (handle, out value))
                    return value;
                WeakReference w;
                if (peers.TryGetValue (handle, out w))
                    return w.Target;
            }
            return null;
        }

        public static void DeleteRef (IntPtr handle)
        {
            lock (sync)
                locals.Remove (handle);
        }

        /// <summary>The peer of a handle as <paramref name="type"/>: the managed object itself, or a new
        /// peer (the type's, or its interface's Invoker) for a handle that Java made.</summary>
        public static object GetObject (IntPtr handle, Type type)
        {
            if (handle == IntPtr.Zero)
                return null;
            var value = FromHandle (handle);
            if (value != null && type.IsInstanceOfType (value))
                return value;
            if (value is string && type.IsAssignableFrom (typeof (Java.Lang.String)))
                return new Java.Lang.String ((string) value);
            return CreatePeer (handle, type);
        }

        public static object CreatePeer (IntPtr handle, Type type)
        {
            var t = type;
            if (t.IsInterface || t.IsAbstract)
                t = FindInvoker (type);
            if (t == null)
                return null;
            var ctor = t.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
            if (ctor == null)
                return null;
            return ctor.Invoke (new object [] { handle, JniHandleOwnership.DoNotTransfer });
        }

        static Type FindInvoker (Type type)
        {
            var reg = type.GetCustomAttribute<RegisterAttribute> (false);
            var names = new List<string> { type.FullName + "Invoker" };
            if (reg != null && !string.IsNullOrEmpty (reg.Connector))
                names.Insert (0, reg.Connector.Split (',') [0].Trim ().Replace ('/', '+'));
            foreach (var n in names) {
                var t = type.Assembly.GetType (n);
                if (t != null && type.IsAssignableFrom (t))
                    return t;
            }
            return type.Assembly.GetTypes ().FirstOrDefault (t => t.Name == type.Name + "Invoker" && type.IsAssignableFrom (t) && !t.IsAbstract);
        }

        /// <summary>A new Java object of <paramref name="type"/>, as a Java library hands one back.</summary>
        public static object NewJavaObject (Type type)
        {
            return CreatePeer (NewHandle (), type);
        }

        internal static object GetField (object self, string member)
        {
            lock (sync) {
                object v = null;
                if (self == null)
                    staticFields.TryGetValue (member, out v);
                else
                    instanceFields.GetOrCreateValue (self).TryGetValue (member, out v);
                return v;
            }
        }

        internal static void SetField (object self, string member, object value)
        {
            lock (sync) {
                if (self == null)
                    staticFields [member] = value;
                else
                    instanceFields.GetOrCreateValue (self) [member] = value;
            }
        }

        // The Java side of a bound call: the Java libraries that act on it (HsidSdk) or nothing.
        internal static unsafe void Constructed (JniPeerMembers members, string signature, object self, JniArgumentValue* args)
        {
            HsidSdk.Constructed (members.JniPeerTypeName, signature, self, args);
        }

        internal static unsafe void Invoked (JniPeerMembers members, string member, object self, JniArgumentValue* args)
        {
            HsidSdk.Invoked (members.JniPeerTypeName, member, self, args);
        }

        /// <summary>Parameter kinds of a JNI signature "(Ljava/lang/String;ZI)V" → ["Ljava/lang/String;", "Z", "I"].</summary>
        public static List<string> ParameterTypes (string signature)
        {
            var list = new List<string> ();
            int i = signature.IndexOf ('(') + 1, end = signature.IndexOf (')');
            while (i > 0 && i < end) {
                int start = i;
                while (signature [i] == '[')
                    i++;
                if (signature [i] == 'L')
                    i = signature.IndexOf (';', i);
                i++;
                list.Add (signature.Substring (start, i - start));
            }
            return list;
        }
    }
}
