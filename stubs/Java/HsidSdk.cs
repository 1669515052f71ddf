// Stand-in for the Java side of the HealthSafe ID (HSID) SDK: the sign-in tasks under
// com/synevan/healthsafeid/Tasks/. A task is given its listener(s) when constructed; it answers as a
// signed-in service would, by calling back the listener: at once when constructed, or – for a task that has
// a start*/perform* method (HealthSafeIdLogin.startLogin, EmployerSSO.startSSO …) – when that is called.
// The answer goes through the UI loop (SynchronizationContext) when there is one, as an AsyncTask's would.
// Which listener method: the only one, else the one named *success* / *finished*. Its arguments: a new Java
// object of each model type (its getters answer defaults), true for flags, an empty list, and for the
// strings of a success answer a session value "<parameter name>-<session id>" (null for other answers).
// The SDK's registration screen (Activities/HSIDRegisterActivity) is not here: once made, it ends as a completed
// registration does, with RESULT_OK.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.Runtime;

namespace Java.Interop
{
    public static class HsidSdk
    {
        const string Tasks = "com/synevan/healthsafeid/Tasks/";
        const string RegisterActivity = "com/synevan/healthsafeid/Activities/HSIDRegisterActivity";
        static readonly ConditionalWeakTable<object, List<KeyValuePair<object, Type>>> given = new ConditionalWeakTable<object, List<KeyValuePair<object, Type>>> ();

        internal static unsafe void Constructed (string jniType, string signature, object self, JniArgumentValue* args)
        {
            if (self != null && jniType == RegisterActivity) {
                OnUiLoop (() => EndRegistration (self));
                return;
            }
            if (self == null || jniType == null || !jniType.StartsWith (Tasks) || args == null)
                return;
            var listeners = new List<KeyValuePair<object, Type>> ();
            var types = JavaSide.ParameterTypes (signature);
            for (int i = 0; i < types.Count; i++) {
                var o = types [i].StartsWith ("L") ? JavaSide.FromHandle (args [i].l) : null;
                var itf = o == null ? null : ListenerInterface (o, types [i].Substring (1, types [i].Length - 2));
                if (itf != null)
                    listeners.Add (new KeyValuePair<object, Type> (o, itf));
            }
            if (listeners.Count == 0)
                return;
            given.AddOrUpdate (self, listeners);
            if (!self.GetType ().GetMethods ().Any (m => IsStart (Java (m))))
                Answer (listeners);
        }

        internal static unsafe void Invoked (string jniType, string member, object self, JniArgumentValue* args)
        {
            List<KeyValuePair<object, Type>> listeners;
            if (self != null && jniType != null && jniType.StartsWith (Tasks) && IsStart (member) && given.TryGetValue (self, out listeners))
                Answer (listeners);
        }

        static bool IsStart (string javaName)
        {
            return javaName != null && (javaName.StartsWith ("start") || javaName.StartsWith ("perform"));
        }

        static string Java (MemberInfo m)
        {
            var r = m.GetCustomAttribute<RegisterAttribute> (false);
            return r == null ? null : r.Name;
        }

        static Type ListenerInterface (object o, string jniName)
        {
            return o.GetType ().GetInterfaces ().FirstOrDefault (t => {
                var r = t.GetCustomAttribute<RegisterAttribute> (false);
                return r != null && r.Name == jniName && jniName.EndsWith ("Listener");
            });
        }

        static void Answer (List<KeyValuePair<object, Type>> listeners)
        {
            foreach (var l in listeners) {
                var methods = l.Value.GetMethods ().Where (m => Java (m) != null).ToList ();
                var success = methods.FirstOrDefault (m => Java (m).IndexOf ("success", StringComparison.OrdinalIgnoreCase) >= 0
                        || Java (m).IndexOf ("finished", StringComparison.OrdinalIgnoreCase) >= 0);
                var method = success ?? (methods.Count == 1 ? methods [0] : null);
                if (method == null)
                    continue;
                var target = l.Key;
                var args = Arguments (method, method == success);
                OnUiLoop (() => Call (method, target, args));
                return;
            }
        }

        static void OnUiLoop (Action action)
        {
            var ctx = SynchronizationContext.Current;
            if (ctx != null)
                ctx.Post (_ => action (), null);
            else
                action ();
        }

        // The SDK's registration screen ends as a completed registration does: setResult(RESULT_OK), finish().
        static void EndRegistration (object activity)
        {
            var setResult = activity.GetType ().GetMethods ().First (m => m.Name == "SetResult" && m.GetParameters ().Length == 1);
            setResult.Invoke (activity, new [] { Enum.ToObject (setResult.GetParameters () [0].ParameterType, -1) });
            activity.GetType ().GetMethod ("Finish", Type.EmptyTypes).Invoke (activity, null);
        }

        static void Call (MethodInfo method, object target, object [] args)
        {
            try {
                method.Invoke (target, args);
            } catch (TargetInvocationException e) {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
            }
        }

        static object [] Arguments (MethodInfo method, bool success)
        {
            var session = Guid.NewGuid ().ToString ("N");
            return method.GetParameters ().Select (p => {
                var t = p.ParameterType;
                if (t == typeof (string))
                    return success ? p.Name + "-" + session : null;
                if (t == typeof (bool))
                    return true;
                if (t.IsValueType)
                    return Activator.CreateInstance (t);
                if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (IList<>))
                    return Activator.CreateInstance (typeof (JavaList<>).MakeGenericType (t.GetGenericArguments ()));
                return JavaSide.NewJavaObject (t);
            }).ToArray ();
        }
    }
}
