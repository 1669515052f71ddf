/*
 * Runs a step-by-step symptom questionnaire in one fragment, with a JalteVex manager deciding
 * which step comes next. On creation it starts fetching the member list in the background. Once
 * its views are bound, it loads the symptom list, builds a search adapter and a list of common
 * symptoms, then asks the manager for the first step. Each step arrives as an AssetItem, and
 * SetNextTemplate routes it to one Set*Template method, which swaps the single view in the
 * template container, wires that view's EnableNextButton event and records the step on the
 * manager. Symptom picks and the Next and Previous buttons all share one pattern: check the
 * network, show the loading dialog, await the manager, then render the result or show an error
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CrossCarrier.JalteVex;
using CrossCarrier.JalteVex.Model;
using CrossCarrier.Localizations;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid {

    public class AMContainerFragment : Android.Support.V4.App.Fragment {
        LinearLayout templateContainerLayout;
        LinearLayout buttonsContainerLayout;
        Button nextButton;
        Button previousButton;
        FontTextView termsTextView;
        ClearableAutoCompleteTextView searchAutoCompleteTextView;
        AlertDialog loadingIndicatorDialog;
        AMAutoCompleteAdapter searchAdapter;

        /// <summary>
        /// One field per step kind holds the view most recently built for that kind; only the one
        /// currently added to templateContainerLayout is on screen.
        /// </summary>
        AMTemplateSymptomsList symptomsListTemplate;
        AMTemplateDependentSelection dependentSelectionTemplate;
        AMTemplateStandardQuestion standardQuestionTemplate;
        AMTemplateGenderAndAgeSelection genderAndAgeTemplate;
        AMTemplateMessage messageTemplate;
        AMTemplateQuestionValue questionValueTemplate;
        AMTemplateForm formTemplate;
        AMTemplateFinalRecomendation finalRecomendationTemplate;

        JalteVexResultManager ResultManager;

        /// <summary>
        /// The full list feeds the search adapter, while commonSymptomsList keeps only the entries
        /// typed COMMON and feeds the symptom-list step.
        /// </summary>
        List<Symptom> symptomsList;
        List<Symptom> commonSymptomsList;


        AssetItem nextAssetItem;
        JalteVexManagerAndroid askMayoManager;
        /// <summary>
        /// Started in OnCreate and not awaited there, so the member list loads while the user is
        /// still choosing a symptom; ShowDependentSelection awaits it before moving on.
        /// </summary>
        Task callDependentApiTask;

        public override void OnCreate (Bundle savedInstanceState) {
            base.OnCreate (savedInstanceState);

            // Keeps the soft keyboard from popping up when the screen opens, even though a search
            // box is present.
            Activity.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
            askMayoManager = new JalteVexManagerAndroid ();
            // The returned task is only stored; if the call faults, the exception is rethrown
            // later by the await in ShowDependentSelection.
            callDependentApiTask = askMayoManager.GetMembersListApiCall ();
        }

        public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState) {
            var view = inflater.Inflate (Resource.Layout.askmayo_container_layout, null);

            templateContainerLayout = view.FindViewById<LinearLayout> (Resource.Id.askmayo_template_container_layout);
            buttonsContainerLayout = view.FindViewById<LinearLayout> (Resource.Id.askmayo_buttons_container_layout);
            searchAutoCompleteTextView = view.FindViewById<ClearableAutoCompleteTextView>(Resource.Id.askmayo_search_auto_complete_clear_view);
            nextButton = (Button)view.FindViewById (Resource.Id.askmayo_container_next_button);
            previousButton = (Button)view.FindViewById (Resource.Id.askmayo_container_previous_button);
            termsTextView = (FontTextView)view.FindViewById(Resource.Id.askmayo_terms_text_view);

            // Gives the search box a white shape background, with an 8 dp value converted to
            // pixels for the current display density.
            searchAutoCompleteTextView.Background = DrawableUtils.GenerateShape(((int)Android.Graphics.Color.White), (int)Android.Graphics.Color.White, DisplayUtils.DpToPixels(8, Activity));
            BrandManager.SetStandardPositiveButtonDrawable(nextButton, Activity);
            BrandManager.SetStandardNegativeButtonDrawable(previousButton, Activity);

            ResetButtonText();
                
            termsTextView.Text = Localization.SharedLocalization.GetString("AskMayo_CopyRight");

            nextButton.Click += NextButton_Click;
            previousButton.Click += PreviousButton_Click;
            // No step is current yet; each Set*Template method overwrites this as soon as its step
            // is rendered.
            askMayoManager.CurrentTemplate = AskMayoTemplate.None;

            // This is async void, so it returns at its first await and the view is returned before
            // any data has loaded.
            SetUpAdaptersAndInitialTemplate(view);
            ((AMActivity)Activity).amManager = askMayoManager;
            return view;

        }

        /// <summary>
        /// Loads the symptoms, builds the search adapter and renders the first step. Error popups
        /// here pass true, which closes the activity, only when the symptom list itself cannot be
        /// loaded (no network, or a null list); failures after that pass false and leave the screen
        /// open.
        /// </summary>
        public async void SetUpAdaptersAndInitialTemplate(Android.Views.View view)
        {
            
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog (Activity, "Loading...", BrandManager.GetPrimaryColor ());
            loadingIndicatorDialog.Show ();

            if (NetworkUtilities.isNetworkAvailable(Activity))
            {

                symptomsList = await askMayoManager.GetSymptomsList ();
                // Dismissed before the result is checked, so the dialog goes away on both the
                // success and failure branches.
                loadingIndicatorDialog.Dismiss ();

                if (symptomsList != null)
                {

                    commonSymptomsList = new List<Symptom> ();
                    foreach (var symptom in symptomsList) {
                        if (symptom.Type == ApCategoryType.COMMON)
                            commonSymptomsList.Add (symptom);
                    }

                    searchAdapter = new AMAutoCompleteAdapter (Activity, symptomsList);
                    // Picking a search suggestion starts the traversal exactly as tapping a common
                    // symptom in the list does.
                    searchAdapter.NextView += StartTraversal;
                    searchAutoCompleteTextView.searchView.Adapter = searchAdapter;

                    // The network is checked again because the first await may have taken a while.
                    if (NetworkUtilities.isNetworkAvailable(Activity))
                    {
                        nextAssetItem = await askMayoManager.Next ();
                        if (nextAssetItem != null)
                        {
                            SetNextTemplate (nextAssetItem);
                        }
                        else
                        {
                            ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_ApiFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"), false);
                        }
                    }
                    else
                    {
                        ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_NetworkFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"), false);
                    }

                }
                else
                {
                    ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_ApiFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"),true);
                }

            }
            else
            {
                loadingIndicatorDialog.Dismiss ();
                ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_NetworkFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"), true);
            }

        }

        /// <summary>
        /// The dialog cannot be cancelled or dismissed by touching outside it, so OK is the only
        /// way out; that button forwards returnToPreviousScreen to doNothing.
        /// </summary>
        private void ErrorMessagePopup(string title, string message, bool returnToPreviousScreen)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
            alert.SetCancelable(false);
            alert.SetTitle(title);
            alert.SetMessage(message);
            alert.SetPositiveButton(Localization.SharedLocalization.GetString("Common_Okay"), (senderAlert, args) => {
                doNothing(returnToPreviousScreen);
            });

            Dialog dialog = alert.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }

        /// <summary>
        /// Finishes the hosting activity only when the flag is true; otherwise only the dialog
        /// closes.
        /// </summary>
        private void doNothing(bool returnToPrev) {
            if(returnToPrev == true) {
                Activity.Finish();
            }
        }

        /// <summary>
        /// Waits for the member-list task started in OnCreate before calling Next, so the manager
        /// has its member data when the next step is rendered.
        /// </summary>
        private async void ShowDependentSelection (object sender, Symptom e)
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog (Activity, "Loading...", BrandManager.GetPrimaryColor ());
            loadingIndicatorDialog.Show ();

            // Awaiting a task that has already completed continues immediately; a faulted task
            // rethrows its exception here.
            await callDependentApiTask;

            loadingIndicatorDialog.Dismiss ();
            nextAssetItem = await askMayoManager.Next ();
            SetNextTemplate (nextAssetItem);
            askMayoManager.SelectedSymptom = e;
            searchAutoCompleteTextView.searchView.Text = e.Name;
            searchAutoCompleteTextView.searchView.DismissDropDown ();
            buttonsContainerLayout.Visibility = ViewStates.Visible;
            nextButton.Enabled = false;
        }

        /// <summary>
        /// Checks run in order and the first match wins. The first three kinds match on Template
        /// alone; the rest match either on a non-null asset object or on Template. For example, an
        /// item carrying both a standard question and a form renders as a standard question. If
        /// nothing matches, the previous view stays on screen.
        /// </summary>
        public void SetNextTemplate (AssetItem assetItem) {

            if (assetItem.Template == AskMayoTemplate.SymptomList) {
                SetSymptomListTemplate (assetItem);
            } else if (assetItem.Template == AskMayoTemplate.MemberSelection) {
                SetDependentSelectionTemplate (assetItem);
            } else if (assetItem.Template == AskMayoTemplate.AgeGenderSelection) {
                SetAgeAndGenderSelectionTemplate (assetItem);
            } else if (assetItem.AssetObject_QuestionStandard != null || assetItem.Template == AskMayoTemplate.Standard) {
                SetStandardTemplate (assetItem);
            } else if (assetItem.AssetObject_QuestionValue != null || assetItem.Template == AskMayoTemplate.QuestionValue) {
                SetQuestionValueTemplate (assetItem);
            } else if (assetItem.AssetObject_Form != null || assetItem.Template == AskMayoTemplate.Form) {
                SetFormTemplate (assetItem);
            } else if (assetItem.AssetObject_Recommendation != null || assetItem.Template == AskMayoTemplate.Recommendation) {
                SetRecommendationTemplate (assetItem);
            } else if (assetItem.AssetObject_Message != null || assetItem.Template == AskMayoTemplate.Message) {
                SetMessageTemplate (assetItem);
            }
        }

        /// <summary>
        /// Clears the manager's state, since a new symptom starts a new traversal. The nav buttons
        /// are hidden because progress on this step comes from picking a symptom.
        /// </summary>
        private void SetSymptomListTemplate (AssetItem assetItem) {
            this.templateContainerLayout.RemoveAllViews ();

            symptomsListTemplate = new AMTemplateSymptomsList (Activity, commonSymptomsList);
            symptomsListTemplate.NextView+= StartTraversal;

            this.templateContainerLayout.AddView (symptomsListTemplate);
            askMayoManager.Clear ();
            askMayoManager.CurrentTemplate = AskMayoTemplate.SymptomList;
            askMayoManager.CurrentAssetItem = assetItem;
            buttonsContainerLayout.Visibility = ViewStates.Gone;
            searchAutoCompleteTextView.Visibility = ViewStates.Visible;
        }


        private void SetQuestionValueTemplate (AssetItem assetItem) {
            this.templateContainerLayout.RemoveAllViews ();
            questionValueTemplate = new AMTemplateQuestionValue (Activity, assetItem);
            questionValueTemplate.EnableNextButton+= EnableNextButton;

            this.templateContainerLayout.AddView (questionValueTemplate);
            askMayoManager.CurrentTemplate = AskMayoTemplate.QuestionValue;
            askMayoManager.CurrentAssetItem = assetItem;
            searchAutoCompleteTextView.Visibility = ViewStates.Visible;
            ResetButtonText();
        }

        private void SetDependentSelectionTemplate (AssetItem assetItem) {
            // Next is disabled before the view is built. CheckEnableButtonStatus then lets the new
            // view raise EnableNextButton at once if its input is already valid.
            nextButton.Enabled = false;
            this.templateContainerLayout.RemoveAllViews ();

            // Uses the manager's Members, which are why ShowDependentSelection awaits the
            // member-list task first.
            dependentSelectionTemplate = new AMTemplateDependentSelection (Activity, askMayoManager.Members, askMayoManager);
            dependentSelectionTemplate.EnableNextButton+= EnableNextButton;
            dependentSelectionTemplate.CheckEnableButtonStatus();
            this.templateContainerLayout.AddView (dependentSelectionTemplate);
            askMayoManager.CurrentTemplate = AskMayoTemplate.MemberSelection;
            askMayoManager.CurrentAssetItem = assetItem;
            ResetButtonText();

        }

        private void SetAgeAndGenderSelectionTemplate (AssetItem assetItem) {
            nextButton.Enabled = false;
            this.templateContainerLayout.RemoveAllViews ();

            genderAndAgeTemplate = new AMTemplateGenderAndAgeSelection (Activity, askMayoManager);
            genderAndAgeTemplate.EnableNextButton+= EnableNextButton;
            genderAndAgeTemplate.CheckEnableButtonStatus();
            this.templateContainerLayout.AddView (genderAndAgeTemplate);
            askMayoManager.CurrentTemplate = AskMayoTemplate.AgeGenderSelection;
            askMayoManager.CurrentAssetItem = assetItem;
            ResetButtonText();
        }

        private void SetStandardTemplate (AssetItem assetItem) {
            nextButton.Enabled = false;
            this.templateContainerLayout.RemoveAllViews ();

            standardQuestionTemplate = new AMTemplateStandardQuestion (Activity, assetItem);
            standardQuestionTemplate.EnableNextButton+= EnableNextButton;
            standardQuestionTemplate.CheckEnableButtonStatus();
            this.templateContainerLayout.AddView (standardQuestionTemplate);
            askMayoManager.CurrentTemplate = AskMayoTemplate.Standard;
            askMayoManager.CurrentAssetItem = assetItem;
            searchAutoCompleteTextView.Visibility = ViewStates.Visible;
            ResetButtonText();
        }

        private void SetMessageTemplate (AssetItem assetItem) {
            this.templateContainerLayout.RemoveAllViews ();

            messageTemplate = new AMTemplateMessage (Activity, assetItem);

            // This step is the only one whose setter does not disable Next first, so the button
            // keeps its previous state until the view raises the event.
            messageTemplate.EnableNextButton+= EnableNextButton;
            this.templateContainerLayout.AddView (messageTemplate);
            // The current template is recorded as Standard, the same value SetStandardTemplate
            // uses.
            askMayoManager.CurrentTemplate = AskMayoTemplate.Standard;
            askMayoManager.CurrentAssetItem = assetItem;
            searchAutoCompleteTextView.Visibility = ViewStates.Visible;
            ResetButtonText();
        }

        private void SetFormTemplate (AssetItem assetItem) {
            nextButton.Enabled = false;
            this.templateContainerLayout.RemoveAllViews ();

            formTemplate = new AMTemplateForm (Activity, assetItem);
            formTemplate.EnableNextButton+= EnableNextButton;
            this.templateContainerLayout.AddView (formTemplate);
            askMayoManager.CurrentTemplate = AskMayoTemplate.Form;
            askMayoManager.CurrentAssetItem = assetItem;
            // Fired after the handler is attached and Next is disabled, so the form's own initial
            // state decides whether the button is enabled.
            formTemplate.FireEnableNextEvent();
            searchAutoCompleteTextView.Visibility = ViewStates.Visible;
            ResetButtonText();
        }

        private void SetRecommendationTemplate (AssetItem assetItem) {
            this.templateContainerLayout.RemoveAllViews ();

            finalRecomendationTemplate = new AMTemplateFinalRecomendation (Activity, assetItem, askMayoManager);
            finalRecomendationTemplate.EnableNextButton+= EnableNextButton;
            this.templateContainerLayout.AddView (finalRecomendationTemplate);
            askMayoManager.CurrentTemplate = AskMayoTemplate.Recommendation;
            askMayoManager.CurrentAssetItem = assetItem;
            // Both buttons stay visible on a recommendation, but the search box is hidden.
            buttonsContainerLayout.Visibility = ViewStates.Visible;
            searchAutoCompleteTextView.Visibility = ViewStates.Gone;

            // Shows Start Over on the last asset. For example, with 5 asset objects and
            // currentAssetIndex 4, the check is 5 == 4 + 1, so the label changes. If WorkBox or
            // its list is null, the left side is null, the comparison is false and the labels are
            // reset.
            if (this.askMayoManager?.WorkBox?.ap_assetObjects?.Count == this.askMayoManager?.currentAssetIndex + 1 ) {
                nextButton.Text = Localization.SharedLocalization.GetString("AskMayo_StartOver");
            }
            else {
                ResetButtonText();
            }
        }

        /// <summary>
        /// Handles a symptom chosen either from search suggestions or from the common-symptom list.
        /// The symptom is stored on the manager before Next is awaited.
        /// </summary>
        async void StartTraversal (object sender, Symptom symptom) {

            askMayoManager.SelectedSymptom = symptom;

            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog (Activity, "Loading...", BrandManager.GetPrimaryColor ());
            loadingIndicatorDialog.Show ();

            if (NetworkUtilities.isNetworkAvailable (Activity))
            {
                nextAssetItem = await askMayoManager.Next ();
                if (nextAssetItem != null)
                {
                    SetNextTemplate (nextAssetItem);
                    // The chosen name is set as both hint and text, so the hint still shows it if
                    // the text is cleared.
                    searchAutoCompleteTextView.searchView.Hint = symptom.Name;
                    searchAutoCompleteTextView.searchView.Text = symptom.Name;
                    buttonsContainerLayout.Visibility = ViewStates.Visible;
                }
                else
                {
                    ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_ApiFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"), false);
                }
            }
            else
            {
                ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_NetworkFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"), false);
            }

            // These run on every path, success or error, so the drop-down and loading dialog never
            // stay open.
            searchAutoCompleteTextView.searchView.DismissDropDown ();
            loadingIndicatorDialog.Dismiss ();
        }

        /// <summary>
        /// Each view reports its current answers and validity together: the ResultManager from the
        /// event replaces the manager's, and Next follows IsNextButtonEnabled.
        /// </summary>
        void EnableNextButton (object sender, AskSelnelioEventArgs args) {
            askMayoManager.ResultManager = args.ResultManager;
            nextButton.Enabled = args.IsNextButtonEnabled;
        }

        /// <summary>
        /// The dialog is dismissed right after Next returns, before the result is checked, and it
        /// is also dismissed on the no-network path.
        /// </summary>
        async void NextButton_Click (object sender, EventArgs e) {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog (Activity, "Loading...", BrandManager.GetPrimaryColor ());
            loadingIndicatorDialog.Show ();

            if (NetworkUtilities.isNetworkAvailable (Activity)) {
                nextAssetItem = await askMayoManager.Next();
                loadingIndicatorDialog.Dismiss ();
                if (nextAssetItem != null) {
                    SetNextTemplate (nextAssetItem);
                }
                else {
                    ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_ApiFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"), false);
                }
            }
            else {
                loadingIndicatorDialog.Dismiss ();
                ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_NetworkFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"), false);
            }
        }

        /// <summary>
        /// Mirrors NextButton_Click but calls Previous; the returned item is routed through
        /// SetNextTemplate, so going back builds a fresh view from that asset item.
        /// </summary>
        async void PreviousButton_Click (object sender, EventArgs e) {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog (Activity, "Loading...", BrandManager.GetPrimaryColor ());
            loadingIndicatorDialog.Show ();

            if (NetworkUtilities.isNetworkAvailable (Activity)) {
                nextAssetItem = await askMayoManager.Previous();
                loadingIndicatorDialog.Dismiss ();
                if (nextAssetItem != null) {
                    SetNextTemplate (nextAssetItem);
                }
                else {
                    ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_ApiFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"), false);
                }
            }
            else {
                loadingIndicatorDialog.Dismiss ();
                ErrorMessagePopup(Localization.SharedLocalization.GetString("AskMayo_NetworkFailureMessage"), Localization.SharedLocalization.GetString("AskMayo_PleaseTryLaterMessage"), false);
            }
        }

        /// <summary>
        /// Restores the default labels, undoing the Start Over text set on the last recommendation.
        /// </summary>
        private void ResetButtonText() {
            this.nextButton.Text = Localization.SharedLocalization.GetString("Common_Next");
            this.previousButton.Text = Localization.SharedLocalization.GetString("Common_Previous");
        }

    }

}
