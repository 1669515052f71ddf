/*
 * Shows a list of topics as checkbox rows and keeps each row's checked state on its topic's
 * isSelected flag. It also collects the ids of the selected topics. The constructor makes its own
 * list, but the public list property can later be replaced with any list. GetView tints every
 * checkbox with the brand accent colour. GetSelectedTopicIds reads the same isSelected flags that
 * the row clicks toggle.
 */
using Android.App;
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using CrossCarrier.Model;
using Android.Graphics;
using Android.Content.Res;

namespace CrossCarrier.Droid
{



    public class DownloadReportTopicsAdapter : Android.Widget.BaseAdapter<GlobalIntelligenceContentTopic>
    {
        readonly Activity context;

        public List<GlobalIntelligenceContentTopic> list { get; set; }

        public DownloadReportTopicsAdapter(Activity inActivity, List<GlobalIntelligenceContentTopic> inList)
        {
            context = inActivity;
            // Shallow copy: later adds or removes on the caller's list don't reach the adapter,
            // but the topic objects are shared. A null inList makes the List constructor throw.
            list = new List<GlobalIntelligenceContentTopic>(inList);
        }

        public override long GetItemId(int position)
        {
            // The row id is just the position, so ids shift whenever the list is replaced.
            return position;
        }

        public override GlobalIntelligenceContentTopic this[int position]
        {
            get
            {
                return list[position];
            }
        }

        public override int Count
        {
            get
            {
                return list.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = this[position];
            // Reuses a recycled row when one is given. Because of that, the text, tint and checked
            // state below must all be set on every call.
            convertView = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.download_intelligence_checkbox_list_item, parent, false);
            var textView = convertView.FindViewById<TextView>(Resource.Id.GlobalIntelligenceDownloadReportText);
            var checkBox = convertView.FindViewById<CheckBox>(Resource.Id.GlobalIntelligenceDownloadReportCheckBox);
            textView.Text = item.Title;

            


            setCheckBoxColor(checkBox, BrandManager.GetPrimaryAccentColor(), BrandManager.GetPrimaryAccentColor());
            // Rows are recycled, so the checked state is always written from the model and never
            // left from a previous item.
            checkBox.Checked = item.isSelected;
            return convertView;
        }

        public void setCheckBoxColor(CheckBox checkBox, int uncheckedColor, int checkedColor)
        {
            // The first state set (not checked) is matched before the second (checked). Both get
            // the colour passed in, so the box looks the same colour in either state.
            ColorStateList colorStateList = new ColorStateList(
                    new int[][]
                    {
                new int[]{-Android.Resource.Attribute.StateChecked},
                new int[]{Android.Resource.Attribute.StateChecked}
                    },
                    new int[]
                    {
                uncheckedColor,
                checkedColor
                    }
                    );

            checkBox.ButtonTintList = colorStateList;
        }

        public List<string> GetSelectedTopicIds()
        {


            List<string> selectedTopicIds = new List<string>();
            foreach (GlobalIntelligenceContentTopic topic in this.list)
            {
                if(topic.isSelected)
                {
                    // Ids come out in list order. If nothing is selected, the result is an empty
                    // list, never null.
                    selectedTopicIds.Add(topic.Id);
                }
            }

            return selectedTopicIds;

        }



    }
}
