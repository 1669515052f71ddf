/*
 * Binds the answer options of a MultipleChoiceAnswer to the rows of an Android ListView. Each row
 * shows the option's label, a check box whose visibility and state follow the answer set's
 * template type and the option's IsSelected flag, and a background that marks options with
 * DisableClick. The adapter reads the shared answer list on every call, so changes made elsewhere
 * appear once the owner calls NotifyDataSetChanged.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.JalteVex;
using CrossCarrier.JalteVex.Model;
using CrossCarrier.Model;
using System;
using System.Linq;

namespace CrossCarrier.Droid
{
    public class AMMultipleChoiceAdapter<T> : BaseAdapter where T : class
    {
        /// <summary>
        /// GetView casts this to Activity to reach its LayoutInflater, so the context passed in
        /// must be an Activity.
        /// </summary>
        Context context;
        MultipleChoiceAnswer<T> memberAnswers;

        /// <summary>
        /// These row views are reassigned on every GetView call, so they only ever refer to the
        /// most recently bound row.
        /// </summary>
        TextView optionTextView;
        CheckBox isOptionSelectedCheckBox;
        RelativeLayout rowRelativeLayout;

        public AMMultipleChoiceAdapter(Context inContext, MultipleChoiceAnswer<T> inMemberAnswers)
        {
            context = inContext;
            memberAnswers = inMemberAnswers;

        }

        public override int Count
        {
            get
            {
                return memberAnswers.AnswerList.Count;
            }
        }

        /// <summary>
        /// Returns the option's display text: the dependent's full name when T is Dependent, and
        /// otherwise the answer object read as an ApAssetAnswer with its raw base literacy string,
        /// without the HTML rendering that GetView applies.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            if(typeof(T) == typeof(CrossCarrier.Model.Dependent))
            {
                return ((memberAnswers.AnswerList[position].AnswerObject) as CrossCarrier.Model.Dependent).GetFullName();
            }


            return ((memberAnswers.AnswerList[position].AnswerObject) as CrossCarrier.JalteVex.Model.ApAssetAnswer).ap_literacy.@base;
        }

        public override long GetItemId(int position)
        {
            // The row index doubles as the id, so ids stay stable only while the answer list keeps
            // its order.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            // convertView is a recycled row when non-null; the lookups and every property set
            // below run in both cases, so nothing from the row's previous option carries over.
            if(view == null)
            {
                view = ((Activity)context).LayoutInflater.Inflate(Resource.Layout.DependentChoicesView, null);
            }

            rowRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.choicesDependentsRelativeLayout);
            optionTextView = view.FindViewById<TextView>(Resource.Id.optionTextView);
            isOptionSelectedCheckBox = view.FindViewById<CheckBox>(Resource.Id.isOptionSelectedCheckBox);

            if (typeof(T) == typeof(CrossCarrier.Model.Dependent))
            {
                optionTextView.Text = (memberAnswers.AnswerList[position].AnswerObject as CrossCarrier.Model.Dependent).GetFullName();
            }

            else if (typeof(T) == typeof(CrossCarrier.JalteVex.Model.ApAssetAnswer))
            {
                optionTextView.TextFormatted = Html.FromHtml((memberAnswers.AnswerList[position].AnswerObject as CrossCarrier.JalteVex.Model.ApAssetAnswer).ap_literacy.@base);
            }

            //if this is a mutple choice answer set, lets show the check box
            if (memberAnswers.type == TemplateType.MultipleChoiceMultipleAnswer)
            {
                isOptionSelectedCheckBox.Visibility = ViewStates.Visible;
            }
            else if (memberAnswers.type == TemplateType.MultipleChoiceSingleAnswer)
            {
                isOptionSelectedCheckBox.Visibility = ViewStates.Gone;
            }

            // A selected option always shows a checked box, even in single-answer mode where
            // unselected rows hide theirs; e.g. in single-answer mode with option 2 selected, row
            // 2 shows a checked box and the other rows show none.
            if (memberAnswers.AnswerList[position].IsSelected)
            {
                isOptionSelectedCheckBox.Checked = true;
                isOptionSelectedCheckBox.Visibility = ViewStates.Visible;
            }
            else
            {
                isOptionSelectedCheckBox.Checked = false;
                if (memberAnswers.type == TemplateType.MultipleChoiceMultipleAnswer)
                {
                    isOptionSelectedCheckBox.Visibility = ViewStates.Visible;
                    isOptionSelectedCheckBox.Checked = false;
                }
                else if (memberAnswers.type == TemplateType.MultipleChoiceSingleAnswer)
                {
                    isOptionSelectedCheckBox.Visibility = ViewStates.Gone;
                }
            }

            // Both branches set the enabled state and the colour because a recycled row may still
            // carry the disabled look of another option.
            if (memberAnswers.AnswerList[position].DisableClick)
            {
                rowRelativeLayout.Enabled = false;
                rowRelativeLayout.SetBackgroundColor(Android.Graphics.Color.LightGray);
            }
            else { rowRelativeLayout.Enabled = true; rowRelativeLayout.SetBackgroundColor(Android.Graphics.Color.White); }


            return view;
        }
    }
}
