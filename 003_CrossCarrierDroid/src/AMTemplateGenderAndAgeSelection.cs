/*
 * Collects gender and age for the manager's SelectedDepedent and tells listeners through
 * EnableNextButton whether the step may advance. The gender spinner is preset from the dependent
 * and writes each choice back. The age box is prefilled, checked on every edit, and stored only
 * when it parses to a number from 0 to 150. A Handler delays hiding the keyboard until typing
 * pauses.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.App;
using CrossCarrier.Localizations;
using CrossCarrier.JalteVex;
using Android.Content;
using Android.Text;
using Android.OS;

namespace CrossCarrier.Droid
{
    public class AMTemplateGenderAndAgeSelection : LinearLayout
    {
        private Context context;
        private View parentView;
        private JalteVexManagerAndroid amManager;
        
        private FontTextView questionTextView;
        private TextView genderTextView;
        private TextView ageTextView;

        private Spinner genderSpinner;
        private EditText ageEditText;

        private ArrayAdapter genderSpinnerAdapter;
        /// <summary>
        /// Bound to the constructing thread's looper; the age watcher uses it to post and cancel
        /// the delayed HideKeyboard.
        /// </summary>
        readonly Handler handler;
        public event EventHandler<AskSelnelioEventArgs> EnableNextButton;
        public AMTemplateGenderAndAgeSelection(Activity inContext, JalteVexManagerAndroid inAmManager) : base(inContext)
        {
            context = inContext;
            amManager = inAmManager;
            handler = new Handler();
            var vi = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            parentView = vi.Inflate(Resource.Layout.AMTemplateGenderAndAge, null);

            questionTextView = parentView.FindViewById<FontTextView>(Resource.Id.amtemplateGenderAgeQuestion);
            genderTextView = parentView.FindViewById<TextView>(Resource.Id.amtemplateGenderTextView);
            ageTextView = parentView.FindViewById<TextView>(Resource.Id.amtemplateAgeTextView);

            genderSpinner = parentView.FindViewById<Spinner>(Resource.Id.amtemplateGenderSpinner);
            ageEditText = parentView.FindViewById<EditText>(Resource.Id.amtemplateAgeEditText);
            // Position 0 is "Male" and 1 is "Female", and the SetSelection calls below depend on
            // this order.
            List<string> genderChoices = new List<string>() { "Male", "Female"};

            genderSpinnerAdapter = new ArrayAdapter(context, Resource.Layout.AMGenderSpinnerLayout, genderChoices);
            genderSpinner.Adapter = genderSpinnerAdapter;
            // Any gender other than "female" in any letter case, including none, shows Male, and
            // an existing dependent then gets "Male" written back.
            if (amManager.SelectedDepedent?.gender?.ToLower() == "female")
            {
                genderSpinner.SetSelection(1);
            }
            else
            {
                genderSpinner.SetSelection(0);
                if (amManager.SelectedDepedent != null)
                    amManager.SelectedDepedent.gender = "Male";
            }


			genderSpinner.ItemSelected += (sender, e) =>
			{
                string gender = ((Spinner)sender).GetItemAtPosition(e.Position).ToString();
                // SelectedDepedent must be non-null here, since it is used without a check; the
                // stored value is the spinner's own text.
                amManager.SelectedDepedent.gender = gender;
			};
            ageEditText.Text = amManager.SelectedDepedent?.age;
			ageEditText.SetRawInputType(Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal);
			ageEditText.AfterTextChanged += (sender, e) =>
			{
				// Cancels the hide posted by an earlier keystroke, so the keyboard hides 1.5
				// seconds after the last edit rather than the first.
				handler.RemoveCallbacks(HideKeyboard);
                if (!String.IsNullOrEmpty(ageEditText.Text))
                {
                    try
                    {
                        // Decimal.Parse accepts fractions such as "42.5". Text it cannot read,
                        // like "4-2", throws and lands in the catch below.
                        decimal ageValue = Decimal.Parse(ageEditText.Text);
                        // Both bounds are inclusive: "0" and "150" pass, and "150.5" fails.
                        if (ageValue < 0 || ageValue > 150)
                        {
                            ageEditText.Error = "Age has to be a positive number between 0 and 150";
                            
                            if (EnableNextButton != null)
							{
								AskSelnelioEventArgs eventArgs = new AskSelnelioEventArgs(false);
								EnableNextButton(this, eventArgs);
							}
                        }
                        else
                        {
                            if (EnableNextButton != null)
                            { 
                                // The age is saved as the typed text, and only when a handler is
                                // attached.
                                amManager.SelectedDepedent.age = ageEditText.Text;
                                
								AskSelnelioEventArgs eventArgs = new AskSelnelioEventArgs(true);
								EnableNextButton(this, eventArgs);
                            }
                        }
                    }
                    catch
					{
						ageEditText.Error = "Age has to be a positive number between 0 and 150";
                        
						if (EnableNextButton != null)
						{
							AskSelnelioEventArgs eventArgs = new AskSelnelioEventArgs(false);
							EnableNextButton(this, eventArgs);
						}
                    }
                }
                else
                {
					if (EnableNextButton != null)
					{
						AskSelnelioEventArgs eventArgs = new AskSelnelioEventArgs(false);
						EnableNextButton(this, eventArgs);
					}
                }
                // Re-arms the hide after every change, whether the input is valid or not.
                handler.PostDelayed(HideKeyboard, 1500);

			};
            questionTextView.Text = Localization.SharedLocalization.GetString("AskMayo_GenderAgeQuestion");
            genderTextView.Text = Localization.SharedLocalization.GetString("AskMayo_GenderTitle");
            ageTextView.Text = Localization.SharedLocalization.GetString("AskMayo_AgeTitle");

            this.AddView(parentView);
        }

        public void CheckEnableButtonStatus()
        {
			// Reports true whenever the box holds text; it does not repeat the range check done on
			// each edit.
			if (!String.IsNullOrEmpty(ageEditText.Text) && EnableNextButton != null)
			{
				AskSelnelioEventArgs eventArgs = new AskSelnelioEventArgs(true);
				EnableNextButton(this, eventArgs);
			}
        }

        void HideKeyboard()
        {
            // The cast holds because the constructor only receives an Activity.
            AndroidCommonUtils.HideKeyboard((Activity)context);
        }
	}
}
