/*
 * Shows one value question and turns the user's answers into result objects. The constructor takes
 * the first measure unit as selected and builds the view. A single unit whose id is the date, time
 * or date-time id gets picker rows. Any other case gets a list of unit values edited through a
 * numeric dialog, plus a spinner for switching units when there are several. Each accepted answer
 * (date picked, time picked, dialog OK) calls FireEnableNextEvent, which validates, builds both
 * results from SelectedUnit, the Selected* strings and the listed values, and raises
 * EnableNextButton with Position.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.JalteVex;
using CrossCarrier.JalteVex.Model;

namespace CrossCarrier.Droid
{
    public class AMTemplateQuestionValue : LinearLayout, DatePickerDialog.IOnDateSetListener, TimePickerDialog.IOnTimeSetListener
    {
        /// <summary>
        /// Measure unit ids that select the date-only, time-only and combined layouts when the
        /// question has exactly one unit; compared as exact strings.
        /// </summary>
        private const string DATE_MEASURE_UNIT_ID = "2b032a78-d701-4918-872b-33c2a6ec7b52";
        private const string TIME_MEASURE_UNIT_ID = "47176084-d8a4-4d06-b4cc-bad48f5d439d";
        private const string DATE_TIME_MEASURE_UNIT_ID = "51f4a839-bc6f-42f3-b715-86c91e51a83d";

        /// <summary>
        /// Unit value ids that receive the picked day, month, year, hour, minute and second when
        /// results are built; a unit value with any other id in a date or time unit is left out of
        /// the results.
        /// </summary>
        private const string UNIT_VALUE_DAY_ID = "9dd46a68-9441-4db1-8381-cd8d164ef189";
        private const string UNIT_VALUE_MONTH_ID = "ad76f288-e107-43ab-9515-41aa0f0c13a2";
        private const string UNIT_VALUE_YEAR_ID = "514a662e-07e7-4975-88a8-8c145dc2cb67";
        private const string UNIT_VALUE_HOURS_ID = "b4413951-c793-4eb6-b2c1-e402a3a4e0aa";
        private const string UNIT_VALUE_MINUTES_ID = "16983cbd-498e-4f57-8071-1480764538a2";
        private const string UNIT_VALUE_SECONDS_ID = "2caa4e72-8f49-4100-b272-912fa26101d5";

        /// <summary>
        /// Copied into each EnableNextButton event so the listener can tell which question raised
        /// it.
        /// </summary>
        public int Position { get; set; }
        public bool IsNextButtonEnabled { get; set; }

        public event EventHandler<AskSelnelioEventArgs> EnableNextButton;

        private Activity context;
        private View parentView;
        public AssetItem assetItem = null;
        private Spinner measureUnitSpinner;
        private TextView questionTextView;
        private TextView dateTitleTextView;
        private TextView timeTitleTextView;
        private FontTextView dateValueTextView;
        private FontTextView timeValueTextView;
        public ListView measureUnitValuesListView;
        private RelativeLayout timeQuestionValueRelativeLayout;
        private RelativeLayout dateQuestionValueRelativeLayout;
        private LinearLayout anyQuestionValueRelativeLayout;
        /// <summary>
        /// Read when opening either picker to set its initial value; taken once when the view is
        /// created and not updated afterwards.
        /// </summary>
        private DateTime CurrentDate = DateTime.Now;
        ApAssetQuestionValue apAssetQuestionValue;

        ApMeasureUnit SelectedUnit;
        AMMeasureUnitSpinnerAdapter spinnerAdapter;
        AMMeasureUnitValueListAdapter listAdapter;
        /// <summary>
        /// Picker results as unpadded strings; they stay null until the matching picker fires, and
        /// validation treats null or empty as not answered.
        /// </summary>
        string SelectedYear;
        string SelectedMonth;
        string SelectedDay;

        string SelectedHour;
        string SelectedMin;
        string SelectedSec;
        /// <summary>
        /// Values currently listed and edited by the dialog; after the spinner changes unit this
        /// points at that unit's list, the same list the list adapter shows.
        /// </summary>
        List<ApMeasureUnitValue> unitValues;
        /// <summary>
        /// Requires the question to have at least one measure unit, since index 0 is read here and
        /// again in InflateUI.
        /// </summary>
        public AMTemplateQuestionValue(Activity inContext, AssetItem inAssetItem) : base(inContext)
        {
            context = inContext;
            assetItem = inAssetItem;
            apAssetQuestionValue = assetItem.AssetObject_QuestionValue;
            unitValues = apAssetQuestionValue.ap_measure_units[0].ap_measure_unit_values;

            InflateUI();
        }

        private void InflateUI()
        {
            SelectedUnit = apAssetQuestionValue.ap_measure_units[0];
            UpdateUnitValues(apAssetQuestionValue.ap_measure_units[0].ap_measure_unit_values);
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            parentView = inflater.Inflate(Resource.Layout.asktemplatevaluequestion, null);
            this.questionTextView = parentView.FindViewById<TextView>(Resource.Id.questionTextView);
            this.dateQuestionValueRelativeLayout = parentView.FindViewById<RelativeLayout>(Resource.Id.dateQuestionValueRelativeLayout);
            this.dateTitleTextView = parentView.FindViewById<TextView>(Resource.Id.dateTitleTextView);
            this.dateValueTextView = parentView.FindViewById<FontTextView>(Resource.Id.dateValueTextView);
            this.timeQuestionValueRelativeLayout = parentView.FindViewById<RelativeLayout>(Resource.Id.timeQuestionValueRelativeLayout);
            this.timeTitleTextView = parentView.FindViewById<TextView>(Resource.Id.timeTitleTextView);
            this.timeValueTextView = parentView.FindViewById<FontTextView>(Resource.Id.timeValueTextView);
            this.anyQuestionValueRelativeLayout = parentView.FindViewById<LinearLayout>(Resource.Id.anyQuestionValueRelativeLayout);
            this.measureUnitSpinner = parentView.FindViewById<Spinner>(Resource.Id.measureUnitSpinner);
            this.measureUnitValuesListView = parentView.FindViewById<ListView>(Resource.Id.measureUnitValuesListView);

            // The question text is rendered from HTML, so markup in it shows as formatting.
            this.questionTextView.TextFormatted = Html.FromHtml(apAssetQuestionValue.ap_literacy.@base);
            dateTitleTextView.Text = "Date";
            dateValueTextView.Text = "Select Date";
            this.dateValueTextView.Click += DateValueTextView_Click;
            timeTitleTextView.Text = "Time";
            timeValueTextView.Text = "Select Time";
            this.timeValueTextView.Click += TimeValueTextView_Click;
            this.measureUnitValuesListView.ItemClick += MeasureUnitValuesListView_ItemClick;
            // Only a single-unit question can use the pickers; with two or more units the list and
            // spinner are shown even if one of them is a date or time unit.
            if (apAssetQuestionValue.ap_measure_units.Count == 1)
            {
                if (apAssetQuestionValue.ap_measure_units[0].id == DATE_MEASURE_UNIT_ID)
                {
                    this.dateQuestionValueRelativeLayout.Visibility = ViewStates.Visible;
                    this.timeQuestionValueRelativeLayout.Visibility = ViewStates.Gone;
                    this.anyQuestionValueRelativeLayout.Visibility = ViewStates.Gone;
                }
                else if (apAssetQuestionValue.ap_measure_units[0].id == TIME_MEASURE_UNIT_ID)
                {
                    this.timeQuestionValueRelativeLayout.Visibility = ViewStates.Visible;
                    this.dateQuestionValueRelativeLayout.Visibility = ViewStates.Gone;
                    this.anyQuestionValueRelativeLayout.Visibility = ViewStates.Gone;
                }
                else if (apAssetQuestionValue.ap_measure_units[0].id == DATE_TIME_MEASURE_UNIT_ID)
                {
                    this.dateQuestionValueRelativeLayout.Visibility = ViewStates.Visible;
                    this.timeQuestionValueRelativeLayout.Visibility = ViewStates.Visible;
                    this.anyQuestionValueRelativeLayout.Visibility = ViewStates.Gone;
                }
                else
                {
                    // A single unit that is not a date or time unit lists its values directly, so
                    // the spinner is hidden.
                    this.anyQuestionValueRelativeLayout.Visibility = ViewStates.Visible;
                    this.dateQuestionValueRelativeLayout.Visibility = ViewStates.Gone;
                    this.timeQuestionValueRelativeLayout.Visibility = ViewStates.Gone;
                    measureUnitSpinner.Visibility = ViewStates.Gone;
                    listAdapter = new AMMeasureUnitValueListAdapter(context, apAssetQuestionValue.ap_measure_units[0].ap_measure_unit_values);
                    this.measureUnitValuesListView.Adapter = listAdapter;
                }
            }
            else
            {
                // Several units: the list starts on the first unit, whose values unitValues
                // already holds, and each spinner selection rebinds the list through
                // UpdateListAdapter.
                this.anyQuestionValueRelativeLayout.Visibility = ViewStates.Visible;
                this.dateQuestionValueRelativeLayout.Visibility = ViewStates.Gone;
                this.timeQuestionValueRelativeLayout.Visibility = ViewStates.Gone;
                spinnerAdapter = new AMMeasureUnitSpinnerAdapter(context, apAssetQuestionValue.ap_measure_units);
                measureUnitSpinner.SetSelection(0);
                measureUnitSpinner.ItemSelected += UpdateListAdapter;
                listAdapter = new AMMeasureUnitValueListAdapter(context, unitValues);
                this.measureUnitSpinner.Adapter = spinnerAdapter;
                this.measureUnitValuesListView.Adapter = listAdapter;
            }
            // The inflated layout becomes this view's child; nothing in it shows until this call.
            this.AddView(parentView);
        }

        private void UpdateUnitValues(List<ApMeasureUnitValue> apMeasureUnitValues)
        {
            this.unitValues = apMeasureUnitValues;
        }

        /// <summary>
        /// e.Position indexes the spinner adapter's unit list. Entered values live on each unit's
        /// own value objects, so switching back to a unit shows what was entered there before.
        /// SelectedUnit also decides response_measure_unit in both results.
        /// </summary>
        private void UpdateListAdapter(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SelectedUnit = spinnerAdapter.MeasureUnitList[e.Position];
            UpdateUnitValues(SelectedUnit.ap_measure_unit_values);
            listAdapter.UnitValuesList = unitValues;
            listAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Opens a numeric input dialog for the tapped row. Both bounds of that value must be set,
        /// since .Value is read directly.
        /// </summary>
        private void MeasureUnitValuesListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            EditText input = new EditText(context);
            input.InputType = InputTypes.ClassNumber;
            input.Hint = unitValues[e.Position].name;
            long lowerRange = unitValues[e.Position].value_minimum.Value;
            // The stored maximum is exclusive, so the accepted range here is inclusive on both
            // ends: minimum 0 and maximum 60 accept 0 through 59, matching the adapter and
            // ValidateEnableNext.
            long upperRange = unitValues[e.Position].value_maximum.Value - 1;
            // Empty button handlers are registered so the dialog creates both buttons; their
            // working handlers are attached after Show.
            builder.SetTitle("Enter value")
                .SetView(input)
                .SetPositiveButton("OK", (a,b) =>
            {
            })
                .SetNegativeButton("Cancel", (a,b) =>
            {
            });

            AlertDialog dialog = builder.Create();
            dialog.Show();

            // The buttons only exist after Show. Setting Click here replaces the dialog's default
            // listener, so the dialog stays open with an error until the input passes or Cancel is
            // pressed.
            dialog.GetButton((int)DialogButtonType.Positive).Click += (a,b)=>
            {
                if (!String.IsNullOrEmpty(input.Text))
                {
                    long parsedValue;
                    // TryParse rejects text that is not a number or lies beyond the long range;
                    // accepted text is stored as typed, so "007" stays "007".
                    if (long.TryParse(input.Text, out parsedValue) && parsedValue >= lowerRange && parsedValue <= upperRange)
                    {
                        unitValues[e.Position].value = input.Text;
                        // Redraws the rows so the adapter shows the new value in place of the
                        // prompt.
                        listAdapter.NotifyDataSetChanged();
                        FireEnableNextEvent();
                        dialog.Dismiss();
                    }
                    else input.Error = "Input value can only be between " + lowerRange.ToString() + " and " + upperRange.ToString();
                }
                else if (unitValues[e.Position].is_required) input.Error = "Input value cannot be empty";
                else
                {
                    FireEnableNextEvent();
                    dialog.Dismiss();
                }
            };

            dialog.GetButton((int)DialogButtonType.Negative).Click += (a, b) =>
            {
                dialog.Dismiss();
            };
        }

        private void DateValueTextView_Click(object sender, EventArgs e)
        {
            // DatePickerDialog takes a zero-based month while DateTime.Month is one-based, hence
            // the minus one.
            new DatePickerDialog(context, this, CurrentDate.Year, CurrentDate.Month - 1, CurrentDate.Day).Show();
        }

        private void TimeValueTextView_Click(object sender, EventArgs e)
        {
            // The last argument opens the picker in 24-hour mode.
            new TimePickerDialog(context, this, CurrentDate.Hour, CurrentDate.Minute, true).Show();
        }

        /// <summary>
        /// Converts the zero-based month back to one-based: picking March gives monthOfYear 2,
        /// stored as "3", while the label shows the padded yyyy-MM-dd form.
        /// </summary>
        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            SelectedYear = year.ToString();
            SelectedMonth = (monthOfYear + 1).ToString();
            SelectedDay = dayOfMonth.ToString();

            var AskSelnelioDate = new DateTime(year, monthOfYear + 1, dayOfMonth);
            var dateString = AskSelnelioDate.ToString("yyyy-MM-dd");
            this.dateValueTextView.Text = dateString;
            FireEnableNextEvent();
        }

        /// <summary>
        /// Seconds are fixed at "00" because the picker has no seconds, so setting a time satisfies
        /// the seconds check. The label is unpadded: 9:05 shows as "9 : 5".
        /// </summary>
        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            SelectedHour = hourOfDay.ToString();
            SelectedMin = minute.ToString();
            SelectedSec = "00";

            string timeString = hourOfDay.ToString() + " : " + minute.ToString();
            this.timeValueTextView.Text = timeString;
            FireEnableNextEvent();
        }

        /// <summary>
        /// Decides whether Next may be enabled. For the date, time and combined single-unit cases
        /// it only checks that the needed Selected* strings are non-empty, not their values.
        /// </summary>
        private bool ValidateEnableNext()
        {
            bool isValid = false;
            if(apAssetQuestionValue.ap_measure_units.Count == 1 && SelectedUnit.id==DATE_TIME_MEASURE_UNIT_ID)
            {
                if (!String.IsNullOrEmpty(SelectedYear) && !String.IsNullOrEmpty(SelectedMonth) && !String.IsNullOrEmpty(SelectedDay) && (!String.IsNullOrEmpty(SelectedHour)) && !String.IsNullOrEmpty(SelectedMin) && !String.IsNullOrEmpty(SelectedSec))
                {
                    
                    isValid = true;
                }

            }
            else if(apAssetQuestionValue.ap_measure_units.Count == 1 && SelectedUnit.id==DATE_MEASURE_UNIT_ID)
            {
                if (!String.IsNullOrEmpty(SelectedYear) && !String.IsNullOrEmpty(SelectedMonth) && !String.IsNullOrEmpty(SelectedDay)){
                    isValid = true;
                }
                else isValid = false;
            }
            else if(apAssetQuestionValue.ap_measure_units.Count == 1 && SelectedUnit.id==TIME_MEASURE_UNIT_ID)
            {
                if (!String.IsNullOrEmpty(SelectedHour) && !String.IsNullOrEmpty(SelectedMin) && !String.IsNullOrEmpty(SelectedSec))
                {
                    isValid = true;
                }
                else isValid = false;
            }
            else
            {
                // Every listed value must pass; the loop stops at the first failure, and an empty
                // list leaves the result false. Optional values pass even if empty or out of
                // range, and a null entry fails.
                foreach (ApMeasureUnitValue unitValue in listAdapter.UnitValuesList)
                {
                    // Text that does not parse leaves value at 0, which is then range-checked like
                    // any number; a null bound makes its comparison false and so does not restrict
                    // the value.
                    double value = 0;
                    double.TryParse(unitValue?.value, out value);

                    if (unitValue?.is_required == false)
                    {
                        isValid = true;
                    }
                    else if (unitValue?.is_required == true)
                    {
                        if (!String.IsNullOrEmpty(unitValue?.value?.ToString()))
                        {
                            // Required values must lie in [value_minimum, value_maximum): with 1
                            // and 13, "12" passes and "13" fails.
                            if (!(value >= unitValue?.value_maximum) && !(value < unitValue?.value_minimum))
                            {
                                isValid = true;
                            }
                            else isValid = false;
                        }
                        else isValid = false;
                    }
                    else isValid = false;

                    if (!isValid) break;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Does nothing, including no validation or result building, unless a handler is attached.
        /// Validation runs before the results are built, and building them also writes the picked
        /// date and time strings into the unit value objects.
        /// </summary>
        public void FireEnableNextEvent()
        {
            if (EnableNextButton != null)
            {
                AskSelnelioEventArgs e = new AskSelnelioEventArgs();
                this.IsNextButtonEnabled = ValidateEnableNext();
                e.IsNextButtonEnabled = this.IsNextButtonEnabled;
                e.ResultManager = CreateResult();
				e.ResultAssetItem = CreateResultAssetItem();
                e.Position = this.Position;
                EnableNextButton(this, e);
            }
        }

        /// <summary>
        /// Builds a result manager holding one asset, keyed by the question id, with the selected
        /// unit and a map from unit value id to answer text.
        /// </summary>
        public JalteVexResultManager CreateResult()
        {
            // population the data of the evaluation result
            JalteVexQuestionResultAsset evaluationAsset = new JalteVexQuestionResultAsset();
            evaluationAsset.id = apAssetQuestionValue.id;

            JalteVexQuestionResult evaluationResult = new JalteVexQuestionResult();
            evaluationResult.root_ap_asset_id = apAssetQuestionValue.id;
            evaluationResult.response_measure_unit = SelectedUnit.id;
            Dictionary<string, string> responseMeasureUnitValues = new Dictionary<string, string>();

            // Date and time units take their answers from the picker strings, which are null for
            // any part not yet picked; Dictionary.Add throws if two unit values share an id.
            if (apAssetQuestionValue.ap_measure_units.Count == 1 && (SelectedUnit.id == DATE_MEASURE_UNIT_ID || SelectedUnit.id == TIME_MEASURE_UNIT_ID || SelectedUnit.id == DATE_TIME_MEASURE_UNIT_ID))
            {
                foreach (ApMeasureUnitValue unitValue in SelectedUnit.ap_measure_unit_values)
                {
                    if (unitValue.id == UNIT_VALUE_DAY_ID)
                    {
                        responseMeasureUnitValues.Add(UNIT_VALUE_DAY_ID, SelectedDay);
                        unitValue.value = SelectedDay;
                    }
                    else if (unitValue.id == UNIT_VALUE_MONTH_ID)
                    {
                        responseMeasureUnitValues.Add(UNIT_VALUE_MONTH_ID, SelectedMonth);
                        unitValue.value = SelectedMonth;
                    }
                    else if (unitValue.id == UNIT_VALUE_YEAR_ID)
                    {
                        responseMeasureUnitValues.Add(UNIT_VALUE_YEAR_ID, SelectedYear);
                        unitValue.value = SelectedYear;
                    }
                    else if (unitValue.id == UNIT_VALUE_HOURS_ID)
                    {
                        responseMeasureUnitValues.Add(UNIT_VALUE_HOURS_ID, SelectedHour);
                        unitValue.value = SelectedHour;
                    }
                    else if (unitValue.id == UNIT_VALUE_MINUTES_ID)
                    {
                        responseMeasureUnitValues.Add(UNIT_VALUE_MINUTES_ID, SelectedMin);
                        unitValue.value = SelectedMin;
                    }
                    else if (unitValue.id == UNIT_VALUE_SECONDS_ID)
                    {
                        responseMeasureUnitValues.Add(UNIT_VALUE_SECONDS_ID, SelectedSec);
                        unitValue.value = SelectedSec;
                    }

                }
            }
            else
            {
                // Other units copy each listed value's text as is, null when nothing was entered.
                foreach (ApMeasureUnitValue apMeasureUnitValue in listAdapter.UnitValuesList)
                {
                    string value = apMeasureUnitValue?.value?.ToString();
                    responseMeasureUnitValues.Add(apMeasureUnitValue.id, value);
                }
            }

            evaluationResult.response_measure_unit_values = responseMeasureUnitValues;

            evaluationAsset.ap_result = evaluationResult;
            JalteVexResultManager resultManager = new JalteVexResultManager();
            resultManager.AddAsset(evaluationAsset);
            return resultManager;
        }
				
				/// <summary>
				/// Builds the same answer map as CreateResult, but stores it as the ap_result of
				/// the question on the asset item passed to the constructor and returns that same
				/// item rather than a copy.
				/// </summary>
				public AssetItem CreateResultAssetItem()
				{
						var resultAsset = new CrossCarrier.JalteVex.Model.ApResultQuestionValue();
						resultAsset.root_ap_asset_id = apAssetQuestionValue.id;
						resultAsset.response_measure_unit = SelectedUnit.id;
						var responseMeasureUnitValues = new System.Collections.Generic.Dictionary<string, string>();
						
						if (apAssetQuestionValue.ap_measure_units.Count == 1 && (SelectedUnit.id == DATE_MEASURE_UNIT_ID || SelectedUnit.id == TIME_MEASURE_UNIT_ID || SelectedUnit.id == DATE_TIME_MEASURE_UNIT_ID))
						{
								foreach (ApMeasureUnitValue unitValue in SelectedUnit.ap_measure_unit_values)
								{
										if (unitValue.id == UNIT_VALUE_DAY_ID)
										{
												responseMeasureUnitValues.Add(UNIT_VALUE_DAY_ID, SelectedDay);
												unitValue.value = SelectedDay;
										}
										else if (unitValue.id == UNIT_VALUE_MONTH_ID)
										{
												responseMeasureUnitValues.Add(UNIT_VALUE_MONTH_ID, SelectedMonth);
												unitValue.value = SelectedMonth;
										}
										else if (unitValue.id == UNIT_VALUE_YEAR_ID)
										{
												responseMeasureUnitValues.Add(UNIT_VALUE_YEAR_ID, SelectedYear);
												unitValue.value = SelectedYear;
										}
										else if (unitValue.id == UNIT_VALUE_HOURS_ID)
										{
												responseMeasureUnitValues.Add(UNIT_VALUE_HOURS_ID, SelectedHour);
												unitValue.value = SelectedHour;
										}
										else if (unitValue.id == UNIT_VALUE_MINUTES_ID)
										{
												responseMeasureUnitValues.Add(UNIT_VALUE_MINUTES_ID, SelectedMin);
												unitValue.value = SelectedMin;
										}
										else if (unitValue.id == UNIT_VALUE_SECONDS_ID)
										{
												responseMeasureUnitValues.Add(UNIT_VALUE_SECONDS_ID, SelectedSec);
												unitValue.value = SelectedSec;
										}

								}
						}
						else
						{
								foreach (ApMeasureUnitValue apMeasureUnitValue in listAdapter.UnitValuesList)
								{
										string value = apMeasureUnitValue?.value?.ToString();
										responseMeasureUnitValues.Add(apMeasureUnitValue.id, value);
								}
						}
						
						resultAsset.response_measure_unit_values = responseMeasureUnitValues;

						assetItem.AssetObject_QuestionValue.ap_result = resultAsset;

						return assetItem;
				}
    }
}
