/*
 * Shows a single-choice list of dependents and records the chosen one on the shared manager as
 * SelectedDepedent. Each Dependent is wrapped in an unselected Answer, and if the manager already
 * holds a dependent, the answer with the same dependentSeqNbr starts selected. Taps go through
 * MultipleChoiceAnswer.SetChecked and then raise EnableNextButton with that object's
 * EnableNextButton flag.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.App;
using Android.Views;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using CrossCarrier.JalteVex;
using Android.Content;

namespace CrossCarrier.Droid
{
    public class AMTemplateDependentSelection : LinearLayout
    {
        private Activity context;
        private View parentView;
        private TextView questionTextView;
        private ListView answersListView;
        private List<Dependent> members;
        private List<Answer<CrossCarrier.Model.Dependent>> memberAnswers;
        private MultipleChoiceAnswer<CrossCarrier.Model.Dependent> answers;
        private AMMultipleChoiceAdapter<CrossCarrier.Model.Dependent> adapter;
        private JalteVexManagerAndroid amManager;

        public event EventHandler<AskSelnelioEventArgs> EnableNextButton;

        public AMTemplateDependentSelection(Activity inContext, List<Dependent> inMembers, JalteVexManagerAndroid inAmManager) : base(inContext)
        {
            context = inContext;
            amManager = inAmManager;
            
            members = inMembers;

            // Answers keep the order of inMembers, so list positions match member indexes.
            memberAnswers = new List<Answer<Dependent>>();
            foreach (Dependent member in members)
            {
                Answer<CrossCarrier.Model.Dependent> newAnswer = new Answer<CrossCarrier.Model.Dependent>();
                newAnswer.AnswerObject = member;
                newAnswer.IsSelected = false;
                memberAnswers.Add(newAnswer);
            }

            var vi = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            parentView = vi.Inflate(Resource.Layout.AMTemplateDependentSelection, null);

            questionTextView = parentView.FindViewById<TextView>(Resource.Id.amtemplateDependentQuestion);
            answersListView = parentView.FindViewById<ListView>(Resource.Id.amtemplateDependentListView);

            questionTextView.Text = Localization.SharedLocalization.GetString("AskMayo_DependentQuestion");

            answers = new MultipleChoiceAnswer<Dependent>(memberAnswers, TemplateType.MultipleChoiceSingleAnswer);

			// Check to see if any is already selected
			if (amManager.SelectedDepedent != null)
			{
                // Matching uses dependentSeqNbr rather than object identity. The loop stops at the
                // first match, so at most one answer starts selected.
                for (int i = 0; i < answers.AnswerList.Count; i++)
				{
					if (amManager.SelectedDepedent.dependentSeqNbr == answers.AnswerList[i].AnswerObject.dependentSeqNbr)
					{
                        // If so set it true
                        answers.AnswerList[i].IsSelected = true;
                        // Marks the prefilled choice as enough to move on, so
                        // CheckEnableButtonStatus can report true before any tap.
                        answers.EnableNextButton = true;
						break;
					}
				}
            }

            adapter = new AMMultipleChoiceAdapter<Dependent>(context, answers);
            answersListView.Adapter = adapter;

            if(!answersListView.HasOnClickListeners)
            {
                answersListView.ItemClick += AnswersListView_ItemClick;
            }

            this.AddView(parentView);
        }

        void AnswersListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // e.Position indexes AnswerList directly, since the adapter is built over the same
            // answers object.
            answers.SetChecked(e.Position);

            Console.WriteLine(e.Position.ToString() + " Clicked");
            adapter.NotifyDataSetChanged();

            if (EnableNextButton != null)
            {
				// The selection reaches the manager only when a handler is attached to
				// EnableNextButton. With no subscriber, a tap changes the checked row but not
				// SelectedDepedent.
				amManager.SelectedDepedent = answers.AnswerList[e.Position].AnswerObject;
                AskSelnelioEventArgs eventArgs = new AskSelnelioEventArgs(answers.EnableNextButton);
                EnableNextButton(this, eventArgs);
            }
        }

        public void CheckEnableButtonStatus()
        {
            // Re-raises the current flag without a tap. Nothing happens until a dependent is
            // stored on the manager and a handler is attached.
            if (amManager.SelectedDepedent != null && EnableNextButton != null)
            {
				AskSelnelioEventArgs eventArgs = new AskSelnelioEventArgs(answers.EnableNextButton);
				EnableNextButton(this, eventArgs);
            }
        }
            

	}
}
