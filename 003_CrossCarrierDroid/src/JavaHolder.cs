/*
 * Carries arbitrary .NET objects through Java-typed APIs: JavaHolder wraps one object,
 * ToJavaObject creates the wrapper and ToNetObject unwraps it.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace CrossCarrier.Droid
{
    public class JavaHolder : Java.Lang.Object
    {
        public readonly object Instance;

        public JavaHolder(object instance)
        {
            Instance = instance;
        }
    }
    
    public static class ObjectExtensions
    {
        public static TObject ToNetObject<TObject>(this Java.Lang.Object value)
        {
            if (value == null) return default(TObject);

            var holder = value as JavaHolder;
            if (holder == null)
                throw new InvalidOperationException("Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");

            try
            {
                // The wrapper is disposed in the finally block even when this cast throws, so it
                // must not be used after unwrapping.
                return (TObject)holder.Instance;
            }
            finally
            {
                value.Dispose();
            }
        }

        public static Java.Lang.Object ToJavaObject<TObject>(this TObject value)
        {
            bool isNull = object.Equals(value, default(TObject));
            // Only reference-type defaults map to null. A value such as 0 is still wrapped, so it
            // survives the round trip.
            if (isNull && !typeof(TObject).IsValueType) return null;

            return new JavaHolder(value);
        }
    }
}
