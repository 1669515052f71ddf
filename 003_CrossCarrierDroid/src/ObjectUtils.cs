/*
 * Reflection and JSON helpers for objects: copying matching public properties, filling class-typed
 * properties with new instances, and deep-cloning by a Json.NET round trip.
 */
using Java.Lang;

using Newtonsoft.Json;

using System.Linq;
using System.Reflection;
using Math = System.Math;

namespace CrossCarrier.Droid
{
    public class ObjectUtils
    {
        public static void CopyPropertyValues(object source, object destination)
        {
            var destProperties = destination.GetType().GetProperties();
            var parentProperties = source.GetType().GetProperties();
            foreach (var sourceProperty in parentProperties)
            {
                foreach (var destinationProperty in destProperties)
                {
                    // A destination property qualifies when it is writable, has the same name and
                    // its type can hold the source type. An int source can go to an object
                    // destination but not to a long one. The first match wins.
                    if (destinationProperty.CanWrite && destinationProperty.Name == sourceProperty.Name &&
                        destinationProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                    {
                        destinationProperty.SetValue(destination, sourceProperty.GetValue(source, new object[] { }), new object[] { });
                        break;
                    }
                }
            }
        }

        public static void InitProperties(object obj)
        {
            // this function automatically initializes all the class properties that are classes with parameterless constructors

            var properties = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite);

            foreach (var property in properties)
            {
                var type = property.PropertyType;
                // Only public parameterless constructors count, so string and types without one
                // are skipped. Existing values are replaced by new instances.
                var constructor = type.GetConstructor(System.Type.EmptyTypes);
                if (type.IsClass && constructor != null)
                {
                    var t = System.Activator.CreateInstance(type);
                    property.SetValue(obj, t, null);
                    // Recurses into each new instance with no depth limit, so a type must not
                    // reach itself through such properties.
                    InitProperties(t);
                }
            }

        }

        public static T Clone<T>(T source)
        {
            // The copy holds only what Json.NET writes and reads back, so references that were
            // shared in the source become separate copies.
            var json = JsonConvert.SerializeObject(source);
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
