/*
 * Adapts a list of Symptom objects to an auto-complete dropdown and narrows it as the user types.
 * The nested filter copies the adapter's starting list into OriginalSymptomsList the first time it
 * runs and matches against that copy. It passes the matches back wrapped with ToJavaObject so they
 * fit in the Java-side FilterResults, and PublishResults unwraps them into Items and refreshes the
 * view. Tapping a row raises NextView with the chosen symptom and records an analytics action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using CrossCarrier.JalteVex.Model;

namespace CrossCarrier.Droid
{
    public class AMAutoCompleteAdapter : BaseAdapter<Symptom>, IFilterable
    {
        Activity context;
        /// <summary>
        /// Full unfiltered list. It stays null until the first filtering pass, which points it at
        /// Items so that narrower results never shrink the set being searched.
        /// </summary>
        List<Symptom> OriginalSymptomsList { get; set; }
        /// <summary>
        /// The rows currently shown. Count, the indexer, GetView and the click handler all read it,
        /// and PublishResults replaces it after each filter pass.
        /// </summary>
        List<Symptom> Items;
        private TextView symptomNameTextView;

        public event EventHandler<Symptom> NextView;

        public AMAutoCompleteAdapter(Activity inContext, List<Symptom> inItems)
        {
            context = inContext;
            Items = new List<Symptom>();
            Items = inItems;
            // Reading the property here builds the GenericFilter up front, because the backing
            // field is still null at this point.
            filter = Filter;
        }

        public override int Count 
        { 
            get { return Items.Count; } 
        }

        public override Symptom this[int position] 
        {
            get { return Items[position]; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            if(view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.AMDropdownItem, null);
            }

            symptomNameTextView = view.FindViewById<TextView>(Resource.Id.symptomName);

            symptomNameTextView.Text = Items[position].Name;
            // The row position lives in the tag rather than in the closure, because a recycled
            // view keeps its first click handler. Reading the tag at click time gives the position
            // the view shows now.
            symptomNameTextView.Tag = position;

            // Attaches the handler only once per view, so a recycled view does not fire NextView
            // several times for one tap.
            if (!symptomNameTextView.HasOnClickListeners)
            {
                symptomNameTextView.Click += (sender, e) => TextView_Click(sender, e, (int)((View)sender).Tag);
            }
            return view;
        }

        void TextView_Click(object sender, EventArgs e, int position)
        {
            // The position indexes the current, possibly filtered Items, so the symptom sent is
            // the one on screen.
            Symptom value = Items[position];

            if (NextView != null)
            {
                NextView(this, value);
            }

            System.Console.WriteLine(Items[position].Name + " Clicked");

			Com.Adobe.Mobile.Analytics.TrackAction("symptomSelected",
                                                       AdobeAnalyticsHelper.CreateActionAnalyticsForAskMayoAction(true,
                                                                                                                         "dordedex:health4me:search:symptom search:symptom select",
                                                                                                                         "health4me:symptom search:search bar clicked",
                                                                                                                         "search",
                                                                                                                         value.Name,
                                                                                                                         "symptom search",
                                                                                                                         "",
																														 "internal search",
                                                                                                                         false));
        }

        private Filter filter;
        public Filter Filter
        {
            get
            {
                if (filter == null)
                {
                    filter = new GenericFilter(Items, this);
                }
                return filter;
            }
        }

        class GenericFilter : Filter
        {

            AMAutoCompleteAdapter adapter;
            public GenericFilter(List<Symptom> inSearchList, AMAutoCompleteAdapter inAdapter)
            {
                adapter = inAdapter;
            }

            protected override FilterResults PerformFiltering(ICharSequence constraint)
            {
                var returnObj = new FilterResults();
                var results = new List<Symptom>();
                // Snapshots the full list on the first pass. Later passes see Items already
                // replaced by earlier results, so matching must use this copy.
                if (adapter.OriginalSymptomsList == null)
                {
                    adapter.OriginalSymptomsList = adapter.Items;
                }
                // A null constraint returns results with no values, which PublishResults turns
                // into an empty Items list.
                if (constraint == null) return returnObj;
                
                if (adapter.OriginalSymptomsList != null && adapter.OriginalSymptomsList.Any())
                {
                    // Case-insensitive substring match: typing "ach" keeps a symptom named
                    // "Headache".
                    results.AddRange(
                        adapter.OriginalSymptomsList.Where(symptom => symptom.Name.ToLower().Contains(constraint.ToString().ToLower())));
                }

                // Each symptom is wrapped in a JavaHolder so the .NET objects can travel inside a
                // Java array.
                returnObj.Values = FromArray(
                    results.Select(r => r.ToJavaObject()).ToArray());

                returnObj.Count = results.Count;

                return returnObj;
            }

            protected override void PublishResults(ICharSequence constraint, FilterResults results)
            {
                // Null values become an empty list, and ToNetObject disposes each holder as it
                // unwraps it.
                using (var values = results.Values)
                    adapter.Items = values?.ToArray<Java.Lang.Object>()
                        .Select(r => r.ToNetObject<Symptom>()).ToList() ?? new List<Symptom>();

                adapter.NotifyDataSetChanged();

                // Dispose of the Java side bits
                constraint?.Dispose();
                results?.Dispose();
            }
        }

    }
}
