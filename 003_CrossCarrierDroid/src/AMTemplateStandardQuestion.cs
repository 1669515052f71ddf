/*
 * Presents a standard question asset as question text above a list of selectable answers, and
 * turns the user's selection into result objects. The constructor filters out hidden answers,
 * picks single- or multiple-answer mode from the asset's sub_type, and hands the resulting
 * MultipleChoiceAnswer to an AMMultipleChoiceAdapter that shares it. Item clicks update that
 * shared selection, refresh the list and raise EnableNextButton with a new result manager and the
 * updated asset item, and CheckEnableButtonStatus raises the same event on demand.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CrossCarrier.JalteVex;
using static Android.OS.Build;
using CrossCarrier.JalteVex.Model;
using CrossCarrier.Localizations;
using Android.Graphics;


namespace CrossCarrier.Droid
{
    public class AMTemplateStandardQuestion : LinearLayout
    {
        Activity context;
        private View parentView;
        private TextView questionTextView;
        private TextView setQuestionTextView;
        public  ListView answersListView;
        /// <summary>
        /// Holds only the non-hidden answers, so list positions index this filtered list rather
        /// than ap_answers.
        /// </summary>
        private List<Answer<ApAssetAnswer>> assetAnswers;
        public  AssetItem assetItem;
        private MultipleChoiceAnswer<ApAssetAnswer> answers;
        private AMMultipleChoiceAdapter<ApAssetAnswer> adapter;
        private ApAssetQuestionStandard standardAsset;
        /// <summary>
        /// Copied into the arguments of every raised event so a listener can tell which question
        /// raised it.
        /// </summary>
        public int Position { get; set; }


        //we will need to let the answer view know when the next button is touchable.
        public event EventHandler<AskSelnelioEventArgs> EnableNextButton;
        /// <summary>
        /// Updated just before each event is raised, matching the flag sent in its arguments.
        /// </summary>
        public bool IsNextButtonEnabled { get; set; }

        public AMTemplateStandardQuestion(Activity inContext, AssetItem inAssetItem) :base(inContext)
        {
            context = inContext;
            assetItem = inAssetItem;
            standardAsset = assetItem.AssetObject_QuestionStandard;

            assetAnswers = new List<Answer<ApAssetAnswer>>();


            foreach (ApAssetAnswer asset in assetItem.AssetObject_QuestionStandard.ap_answers)
            {
                Answer<ApAssetAnswer> answer = new Answer<ApAssetAnswer>();
                answer.AnswerObject = asset;
                answer.IsSelected = false;
                // Hidden answers are dropped; of answers A, B (hidden) and C, the list shows A at
                // position 0 and C at position 1.
                if (!asset.is_hidden)
                {
                    assetAnswers.Add(answer);
                }
                
            }

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            parentView = inflater.Inflate(Resource.Layout.AMTemplateStandardQuestionView, null);
            questionTextView = parentView.FindViewById<TextView>(Resource.Id.questionTextView);
            answersListView = parentView.FindViewById<ListView>(Resource.Id.answersListView);

            //check for the new set question template

            setQuestionTextView = (TextView)parentView.FindViewById(Resource.Id.setQuestionTextView);

            // The question text is rendered as HTML, the same way the adapter renders answer
            // labels.
            questionTextView.TextFormatted = Html.FromHtml(standardAsset.ap_literacy.@base);

            // yes_no is handled as a single-answer choice, while multiple_choice_multiple_answers
            // selects the mode in which every row shows a check box.
            if (standardAsset.sub_type == "multiple_choice_single_answer" || standardAsset.sub_type == "yes_no")
            {
                answers = new MultipleChoiceAnswer<ApAssetAnswer>(assetAnswers, TemplateType.MultipleChoiceSingleAnswer);
            }
            
            //add in the checkbox enabled for multiple selections
            else if(standardAsset.sub_type == "multiple_choice_multiple_answers")
            {
                answers = new MultipleChoiceAnswer<ApAssetAnswer>(assetAnswers, TemplateType.MultipleChoiceMultipleAnswer);
            }

            //check if this is a set question template
            if (answers.IsSetQuestion)
            {
                setQuestionTextView.Visibility = ViewStates.Visible;
                setQuestionTextView.Text = Localization.SharedLocalization.GetString("AskSelnelio_SomeOfTheQuestionArePartOfASet");
                setQuestionTextView.SetTextColor(Android.Graphics.Color.Red);
            }
            else
            {
                setQuestionTextView.Visibility = ViewStates.Gone;
            }

            // The adapter and this view share the same answers object, so selection changes made
            // through SetChecked appear after NotifyDataSetChanged.
            adapter = new AMMultipleChoiceAdapter<ApAssetAnswer>(context, answers);

            answersListView.Adapter = adapter;
            if (!answersListView.HasOnClickListeners)
            {
                answersListView.ItemClick += AnswersListView_ItemClick;
            }

            this.AddView(parentView);

        }

        public void CheckEnableButtonStatus()
        {
            // Raises the event only when the answers allow moving on and a handler is attached, so
            // this call can signal enabling but never disabling.
            if (answers.EnableNextButton && EnableNextButton != null)
            {
                JalteVexResultManager manager = this.CreateResult();
                AssetItem item = this.CreateResultAssetItem();

                AskSelnelioEventArgs args = new AskSelnelioEventArgs(answers.EnableNextButton, manager);
                IsNextButtonEnabled = answers.EnableNextButton;
                args.ResultAssetItem = item;
                args.Position = this.Position;

                EnableNextButton(this, args);
            }
        }

        void AnswersListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Clicks on disabled options leave the selection unchanged, but the event below still
            // fires.
            if (!answers.AnswerList[e.Position].DisableClick)
            {
                answers.SetChecked(e.Position);

                Console.WriteLine(e.Position.ToString() + " Clicked");

                // Redraws the rows so each check box reflects the updated selection.
                adapter.NotifyDataSetChanged();
            }

            // Raised on every click, not only when enabled, so listeners also learn when a change
            // makes the next button unavailable.
            if (EnableNextButton != null)
            {
                JalteVexResultManager manager = this.CreateResult();
                AssetItem item = this.CreateResultAssetItem();

                AskSelnelioEventArgs args = new AskSelnelioEventArgs(answers.EnableNextButton, manager);
                IsNextButtonEnabled = answers.EnableNextButton;
                args.ResultAssetItem = item;
                args.Position = this.Position;

                EnableNextButton(this, args);
            }
        }

        /// <summary>
        /// Builds a new result manager on each call, holding one standard result with the question
        /// id and the ids of the selected answers in list order; e.g. with A and C selected out of
        /// A, B and C, the response is [A.id, C.id]. Hidden answers never appear because they were
        /// filtered out in the constructor.
        /// </summary>
        public JalteVexResultManager CreateResult()
        {
            JalteVexStandardResultAsset ResultObject = new JalteVexStandardResultAsset();

            ResultObject.id = standardAsset.id;

            JalteVexStandardResult apResult = new JalteVexStandardResult();
             
            apResult.root_ap_asset_id = standardAsset.id;
            

            List<string> responseList = new List<string>();

            foreach(Answer<ApAssetAnswer> a in answers.AnswerList)
            {
                if (a.IsSelected)
                {
                    responseList.Add(a.AnswerObject.id);
                }
            }

            apResult.response = responseList;
            ResultObject.ap_result = apResult;

            JalteVexResultManager manager = new JalteVexResultManager();

            manager.AddAsset(ResultObject);

            return manager;
            
        }

        /// <summary>
        /// Stores the same selected-id list on the question held in assetItem and returns that same
        /// AssetItem instance, so the caller gets the object passed to the constructor with its
        /// result replaced rather than a copy.
        /// </summary>
        public AssetItem CreateResultAssetItem()
        {
            ApResultQuestionStandard standardResult = new ApResultQuestionStandard();
            standardResult.root_ap_asset_id = standardAsset.id;

            List<string> responseList = new List<string>();

            foreach (Answer<ApAssetAnswer> a in answers.AnswerList)
            {
                if (a.IsSelected)
                {
                    responseList.Add(a.AnswerObject.id);
                }
            }

            standardResult.response = responseList;

            assetItem.AssetObject_QuestionStandard.ap_result = standardResult;

            return assetItem;
        }
    }
}
