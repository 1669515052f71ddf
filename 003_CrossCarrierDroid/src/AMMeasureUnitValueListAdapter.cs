/*
 * Supplies ListView rows for a list of measure unit values, one row per entry, showing the entry's
 * name beside either its entered value or an "Enter Value" prompt. Count and the indexer read
 * UnitValuesList directly, so a caller can swap that list and call NotifyDataSetChanged to redraw
 * the rows from new data.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CrossCarrier.JalteVex.Model;

namespace CrossCarrier.Droid
{
    public class AMMeasureUnitValueListAdapter : BaseAdapter<ApMeasureUnitValue>
    {
        private Activity context;
        /// <summary>
        /// Reassigned on every GetView call, so these hold the views of the row bound most
        /// recently.
        /// </summary>
        private FontTextView userEntryTextView;
        private TextView measureUntilValueTextView;

        public List<ApMeasureUnitValue> UnitValuesList { get; set; }

        public AMMeasureUnitValueListAdapter(Activity inContext, List<ApMeasureUnitValue> inUnitValues)
        {
            context = inContext;
            UnitValuesList = inUnitValues;
        }

        public override int Count => UnitValuesList.Count;

        public override ApMeasureUnitValue this[int position] => UnitValuesList[position];

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses the recycled row when the ListView supplies one; otherwise inflates the row
            // template without attaching it to a parent.
            var view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.amtemplatemeasureunitvalue, null);

            userEntryTextView = view.FindViewById<FontTextView>(Resource.Id.userEntryTextView);
            measureUntilValueTextView = view.FindViewById<TextView>(Resource.Id.measureUntilValueTextView);

            measureUntilValueTextView.Text = (UnitValuesList[position].name);
            long boxVal = 0;
            // ParseLong throws on text that is not a whole number; a null value skips parsing and
            // keeps 0.
            if (UnitValuesList[position].value != null) boxVal = Java.Lang.Long.ParseLong(UnitValuesList[position].value);

            // A value counts as entered only inside [value_minimum, value_maximum), maximum
            // excluded: with 1 and 13, "12" is shown and "13" shows the prompt.
            if (UnitValuesList[position].value == null || (boxVal >= UnitValuesList[position].value_maximum || boxVal < UnitValuesList[position].value_minimum)) userEntryTextView.Text = "Enter Value";
            else userEntryTextView.Text = UnitValuesList[position].value;

            return view;
        }
    }
}
