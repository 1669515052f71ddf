/*
 * A list of labelled items that can be split into groups by label.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Collections.Generic;
namespace CrossCarrier.Droid
{
    class ListItemCollection<T> : IEnumerable<T> where T : IHasLabel, IComparable<T>
    {
        List<T> values = new List<T>();

        public void Add(T value)
        {
            values.Add(value);
        }
        public IEnumerator<T> GetEnumerator()
        {
            return values.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>
        /// Groups items by Label while keeping the order they were added; nothing is sorted. For
        /// labels A, A, B, A the result is A with items 1, 2 and 4 and B with item 3: the last A
        /// differs from the previous label, so the existing A list is fetched and appended to.
        /// Labels must be non-null, since they become dictionary keys.
        /// </summary>
        public Dictionary<string, List<T>> GetSortedData()
        {
            var groups = new Dictionary<string, List<T>>();
            List<T> currentGroup = null;
            string currentLabel = null;

            foreach (var value in values)
            {
                if (value.Label != currentLabel)
                {
                    currentGroup = new List<T>();
                    currentLabel = value.Label;
                    if (groups.ContainsKey(currentLabel))
                    {
                        currentGroup = groups[currentLabel];
                    }
                    else
                    {
                        groups.Add(currentLabel, currentGroup);
                        
                    }
                }

                currentGroup.Add(value);
            }
            return groups;
        }
    }
}
