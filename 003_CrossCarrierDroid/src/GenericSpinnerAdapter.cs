/*
 * Supplies a list of strings to a dropdown and narrows it by case-insensitive substring as the
 * user types. The full list stays in Items and feeds the filter. The rows shown come from
 * filteredResults, which starts as the same list and is replaced by each published set of matches.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Linq;

namespace CrossCarrier.Droid
{
    public class GenericSpinnerAdapter : BaseAdapter<string>, IFilterable
    { 
        List<string> Items { get; set; } = new List<string>();
        /// <summary>
        /// The list that Count, the indexer and GetView read. It becomes separate from Items only
        /// after the first published filter result.
        /// </summary>
        List<string> filteredResults { get; set; } = new List<string>();
        Filter filter;

        Activity context;

        public GenericSpinnerAdapter(Activity context, List<string> items)
        {
            Items = items;
            this.context = context;
            // Reading the property creates the filter at once, since the field is still null here.
            filter = Filter;
            filteredResults = items;

        }

        public override int Count
        {
            get { return filteredResults.Count; }
        }

        public override string this[int position]
        {
            get { return filteredResults[position]; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.AMDropdownItem, null);
            view.FindViewById<TextView>(Resource.Id.symptomName).Text = filteredResults[position];
            return view;
        }

        public Filter Filter
        {
            get
            {
                if (filter == null)
                {
                    filter = new GenericStringFilter(Items, this);
                }
                return filter;
            }
        }

        public class GenericStringFilter : Filter
        {
            /// <summary>
            /// Reused across passes and cleared at the start of each, so its contents are only
            /// valid until the next PerformFiltering call.
            /// </summary>
            List<string> retList = new List<string>();
            List<string> searchList { get; set; }
            GenericSpinnerAdapter searchListAdapter { get; set; }

            public GenericStringFilter(List<string> inSearchList, GenericSpinnerAdapter inSearchListAdapter)
			{
				searchList = inSearchList;
                searchListAdapter = inSearchListAdapter;
            }

            protected override FilterResults PerformFiltering(ICharSequence constraint)
            {
                FilterResults returnObj = new FilterResults();

                // A null constraint publishes no values, and PublishResults then leaves the
                // previous rows in place.
                if (constraint == null)
                {
                    returnObj.Values = null;
                    returnObj.Count = 0;
                    return returnObj;
                }

                string constraintString = constraint.ToString().ToLower();

                retList.Clear();
                foreach (string value in searchList)
                {
					// Null entries are skipped. With "an", both "Banana" and "ANT" match.
					if (value != null && value.ToLower().Contains(constraintString))
					{
						retList.Add(value);
					}
                }

                // The strings go straight into a Java array, and Count mirrors the number of
                // matches.
                returnObj.Values = FromArray(retList.Select(r => r).ToArray());
				returnObj.Count = retList.Count;

                return returnObj;
            }

			protected override void PublishResults(ICharSequence constraint, FilterResults results)
            {
                if (results.Values != null)
                {
                    // The matches replace filteredResults, while Items keeps the full list for
                    // later passes.
                    searchListAdapter.filteredResults = results.Values.ToArray<string>().ToList();
                }
                searchListAdapter.NotifyDataSetChanged();
            }

        }
    }
}
