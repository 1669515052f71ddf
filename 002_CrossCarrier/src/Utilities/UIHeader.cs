/*
 * Holds a labeled group of values for display. UniqueIndex identifies the group, and DisplayValue
 * is its label, which defaults to the index when no label is given. Each value passed to Add or a
 * constructor is wrapped in a UIHeaderObject and appended to HeaderObjects, which starts empty.
 */
using System;
using System.Collections.Generic;

namespace CrossCarrier.Utilities
{
    public class UIHeader<T>
    {
        public string UniqueIndex { get; set; }

        public string DisplayValue { get; set; }

        public List<UIHeaderObject<T>> HeaderObjects = new List<UIHeaderObject<T>>();

        /// <summary>
        /// Leaves UniqueIndex and DisplayValue null and HeaderObjects empty.
        /// </summary>
        public UIHeader() { }

        public UIHeader(string uniqueIndex)
        {
            this.UniqueIndex = uniqueIndex;
            this.DisplayValue = uniqueIndex;
        }

        public UIHeader(string uniqueIndex, T headerObject)
        {
            this.UniqueIndex = uniqueIndex;
            this.DisplayValue = uniqueIndex;
            this.Add(headerObject);
        }

        /// <summary>
        /// For UIHeader&lt;string&gt;, a call with two strings binds to this constructor rather
        /// than the one taking T, because C# prefers the non-generic parameter type. No header
        /// object is added in that case.
        /// </summary>
        public UIHeader(string uniqueIndex, string displayValue)
        {
            this.UniqueIndex = uniqueIndex;
            this.DisplayValue = displayValue;
        }

        public UIHeader(string uniqueIndex, string displayValue, T headerObject)
        {
            this.UniqueIndex = uniqueIndex;
            this.DisplayValue = displayValue;
            this.Add(headerObject);
        }

        public void Add(T headerObject)
        {
            var headerValue = new UIHeaderObject<T>();
            headerValue.Value = headerObject;
            this.HeaderObjects.Add(headerValue);
        }

        public Type HeaderObjectType
        {
            get
            {
                // Reports the declared type argument, not the runtime type of any stored value.
                return typeof(T);
            }
        }
    }

    public class UIHeaderObject<T>
    {
        public T Value { get; set; }
    }
}
