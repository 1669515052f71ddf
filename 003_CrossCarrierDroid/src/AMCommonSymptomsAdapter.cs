/*
 * Binds a fixed list of common symptoms to list rows, each showing the symptom's name beside a
 * right-arrow icon. The adapter only reads the list and never changes it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Widget;
using Android.App;
using Android.Content;
using Android.Views;
using CrossCarrier.JalteVex.Model;

namespace CrossCarrier.Droid
{
    public class AMCommonSymptomsAdapter : BaseAdapter
    {
        Activity Context { get; set; }
        private TextView symptomNameTextView;
        private ImageView disclosureIndicatorImageView;
        private List<Symptom> CommonSymptomList;

        public AMCommonSymptomsAdapter(Activity inContext, List<Symptom> inCommonSymptomsList)
        {
            Context = inContext;
            CommonSymptomList = inCommonSymptomsList;
        }

        public override int Count { get { return CommonSymptomList.Count; } }

        /// <summary>
        /// Returns the name string, which converts to a Java string object, rather than the Symptom
        /// itself.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return CommonSymptomList[position].Name;
        }

		public override long GetItemId(int position)
		{
            return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            if (view == null)
            {
                // A new row is inflated only when the list has no recycled view to reuse.
                view = Context.LayoutInflater.Inflate(Resource.Layout.AMCommonSymptomsListViewItem, null);
            }

            symptomNameTextView = view.FindViewById<TextView>(Resource.Id.symptomName);
            disclosureIndicatorImageView = view.FindViewById<ImageView>(Resource.Id.amCommonSymptomsListViewItemDisclosureImageView);

            symptomNameTextView.Text = CommonSymptomList[position].Name;
            // The arrow drawable is set on every bind, whether the view is new or recycled.
            disclosureIndicatorImageView.SetImageDrawable(XamSvg.SvgFactory.GetDrawable(Context.Resources, Resource.Drawable.ic_rightarrow, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.HorizontalFillWithAspectRatio));

            return view;
        }

    }
}
