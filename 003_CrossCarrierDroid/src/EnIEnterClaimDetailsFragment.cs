/*
 * Collects the details of a claim: a patient picked from a spinner, a provider or facility name,
 * and a date of service from a date picker. OnStart fills the spinner either with the subscriber
 * plus dependents fetched from IDependentsService or with the subscriber alone. A spinner
 * selection stores that member's birth date on the host activity. Each text change runs
 * IsEmptyCheck, which keeps Continue disabled until both fields are filled and the date is not
 * after today. Continue copies the form values onto the host EnIEnterClaimDetailsActivity and
 * swaps in EnIReviewClaimFragment, passing on the photo file.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
    [Activity(Label = "EnIEnterClaimDetailsFragment")]
	public class EnIEnterClaimDetailsFragment : Android.Support.V4.App.Fragment, DatePickerDialog.IOnDateSetListener
    {
        /// <summary>
        /// Full name of the selected spinner entry; it stays null until a selection event fires.
        /// </summary>
        private string pickedClaim;
        /// <summary>
        /// Date of service as yyyy-MM-dd, the form handed on for submission; the edit text shows
        /// MM/dd/yyyy instead.
        /// </summary>
        private String formattedDate;
        /// <summary>
        /// Picked date minus today's date at midnight. It is zero until a date is picked, which
        /// IsEmptyCheck treats as not in the future.
        /// </summary>
        private TimeSpan diffrenceTime;
        private TextView submitClaimText;
        private TextView submitClaimBodyText;
        private TextView claimRegardingText;
        private TextView providerFacilityText;
        private TextView dateOfServiceText;
        private TextView exceedDateText;
        private EditText providerFacilityEditText;
        private EditText dateOfServiceEditText;
        private Spinner claimRegardingSpinner;
        private View view;
        private Button ctnBtn;
        private AlertDialog Dialog_Alert;

        /// <summary>
        /// The host activity acts as a shared store: this fragment writes the form values to its
        /// fields, and the review fragment reads them from there.
        /// </summary>
        private EnIEnterClaimDetailsActivity activity;
        private CancellationTokenSource CTS;
        private IDependentsService depSvc;
        /// <summary>
        /// Kept so the dependents request can be awaited; its token comes from CTS.
        /// </summary>
        private Task<ServiceResponse<DependentResponse>> dependentTask;

        /// <summary>
        /// Subscriber and dependents in spinner order, so a spinner position indexes straight into
        /// this list.
        /// </summary>
        public List<Dependent> memberList { get; set; }
        /// <summary>
        /// Photo file set by whoever creates this fragment; it is passed unchanged to the review
        /// fragment.
        /// </summary>
        public Java.IO.File _file { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // The cast fixes the host type: under any other activity it throws
            // InvalidCastException.
            activity = (EnIEnterClaimDetailsActivity)Activity;
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.EnIEnterClaimDetailsLayout, container, false);

            depSvc = App.Resolve<IDependentsService>();

            claimRegardingSpinner = view.FindViewById<Spinner>(Resource.Id.claimRegardingSpinner);

            claimRegardingText = view.FindViewById<TextView>(Resource.Id.claimRegardingText);
            claimRegardingText.Text = Localization.SharedLocalization.GetString("Claims_PatientName");

            submitClaimText = view.FindViewById<TextView>(Resource.Id.submitClaimText);
            submitClaimText.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
            submitClaimText.Text = Localization.SharedLocalization.GetString("Claims_SubmitClaimTitle");
            submitClaimBodyText = view.FindViewById<TextView>(Resource.Id.submitClaimBodyText);
            submitClaimBodyText.Text = Localization.SharedLocalization.GetString("Claims_SubmitClaimDetailBody");

            providerFacilityText = view.FindViewById<TextView>(Resource.Id.providerFacilityText);
            providerFacilityText.Text = Localization.SharedLocalization.GetString("Claims_ProviderFacilityName");

            dateOfServiceText = view.FindViewById<TextView>(Resource.Id.dateOfServiceText);
            dateOfServiceText.Text = Localization.SharedLocalization.GetString("Claims_DateOfServiceText");
            exceedDateText = view.FindViewById<TextView>(Resource.Id.exceedDateText);
            exceedDateText.Text = Localization.SharedLocalization.GetString("Claims_TodaysDateExceedError");

            dateOfServiceEditText = view.FindViewById<EditText>(Resource.Id.dateOfServiceEditText);
            // Not focusable, so the text is never typed in; the click handler opens the picker,
            // and OnDateSet writes the text.
            dateOfServiceEditText.Focusable = false;
            dateOfServiceEditText.AfterTextChanged += EnableCountinueButton;
            dateOfServiceEditText.Click += delegate
            {
                // DateTime.Now is the picker's starting date, and this fragment receives the
                // result through IOnDateSetListener.OnDateSet.
                var picker = new DatePickerDialogFragment(Activity, DateTime.Now, this);
                picker.Show(FragmentManager, null);
            };
            providerFacilityEditText = view.FindViewById<EditText>(Resource.Id.providerFacilityEditText);
            // Both fields share one handler, so the button state is recomputed whichever field
            // changes.
            providerFacilityEditText.AfterTextChanged += EnableCountinueButton;

            ctnBtn = view.FindViewById<Button>(Resource.Id.ctnBtn);
            BrandManager.SetStandardPositiveButtonDrawable(ctnBtn, activity);
            // Starts disabled because neither field has text yet.
            ctnBtn.Enabled = false;
            ctnBtn.Text = Localization.SharedLocalization.GetString("Common_Continue");
            ctnBtn.Click += CtnBtn_Click;

			return view;
        }

        public async override void OnStart()
        {
            base.OnStart();
            // Dependents are fetched only when the signed-in user's sequence number equals "00";
            // any other value lists the user alone, with no service call.
            if (Model.Configuration.Configuration.SharedConfiguration.User.MemberUniqueSequenceNumber == "00")
            {
                await GetDependents();
            }
            else 
            {
                // A new empty response is passed, so the list built from it holds only the
                // subscriber.
                var dependentResponseObject = new DependentResponse();
                AddSubscriberToMemberList(dependentResponseObject);
                PopulateSpinners();
            }
        }

        /// <summary>
        /// Reads the signed-in user's details from the shared configuration and lets the response
        /// build the member list with the subscriber added. memberList is replaced each time, not
        /// appended to.
        /// </summary>
        private void AddSubscriberToMemberList(DependentResponse dependentResponseObject){
            var firstName = CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetFirstName();
            var lastName = CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetLastName();
            var dob =  CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetDateOfBirth().Value;
            var memberId = CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetMemberUniqueSequenceNumber();
            var gender = CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetGender();
            var relationship = CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetRelatonshipTypeAsString();

            memberList = dependentResponseObject.AddSubscriberToDepedentList(firstName, lastName, dob, memberId, gender, relationship);
        }
        
        /// <summary>
        /// Sets the toolbar title, then awaits the dependents. The spinner is filled on both
        /// success and error, but not on an expired session, and the loading dialog is dismissed
        /// last.
        /// </summary>
        public async Task GetDependents()
        {
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_SubmitClaimTitle"));
            }

            CTS = null;
            // Each call gets a new source, so the request carries a fresh token.
            CTS = new CancellationTokenSource();
            var dialog = AlertUtils.DisplayLoadingDialog(activity, Localization.SharedLocalization.GetString("Common_Loading..."),
                                                         BrandManager.GetPrimaryAccentColor());

            dependentTask = depSvc.GetDependents(CTS.Token);
            (await dependentTask)
                .OnSuccess(obj =>
                {
                    AddSubscriberToMemberList(obj);
                    PopulateSpinners();
                })
                .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(activity))
                .OnError(ex =>
                {
                    // On a failed call the subscriber alone is listed, so the form stays usable;
                    // the alert only informs, and its Continue action does nothing.
                    AddSubscriberToMemberList(new DependentResponse());
                    PopulateSpinners();
                    ShowAlert(activity, Localization.SharedLocalization.GetString("Claims_SubmitClaimTitle"), Localization.SharedLocalization.GetString("Common_ServiceUnavailable"),
                              Localization.SharedLocalization.GetString("Common_Continue"), () => { }, null, null);
                });

            dialog.Dismiss();
        }


        /// <summary>
        /// Names are added in memberList order, which is what lets ClaimRegarding_ItemSelected use
        /// the spinner position as an index into memberList.
        /// </summary>
        private void PopulateSpinners()
        {
            var memberNames = new List<string>();

            foreach (var member in memberList)
            {
                memberNames.Add(member.GetFullName());
            }

            // Subscribed before the adapter is assigned, on every call of this method.
            claimRegardingSpinner.ItemSelected += ClaimRegarding_ItemSelected;
            var claimRegardingAdapter = new GenericSpinnerAdapter(Activity, memberNames);
            claimRegardingSpinner.Adapter = claimRegardingAdapter;
        }
        void ClaimRegarding_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            pickedClaim = spinner.GetItemAtPosition(e.Position)?.ToString() ?? "";
            // Spinner positions match memberList positions because PopulateSpinners built the
            // names in that order; this birth date is later formatted into the claim.
            activity.claimRegardingsDateOfBirth = memberList[e.Position].dateOfBirth;
        }

        void CtnBtn_Click(object sender, EventArgs e)
        {
            // The values go onto the host activity because the review fragment reads them from
            // there in OnCreateView and when building the claim.
            activity.claimRegarding = pickedClaim;
            activity.formattedDate = formattedDate;
            activity.displayedDate = dateOfServiceEditText.Text;
            activity.providerFacility = providerFacilityEditText.Text;
            var ft = FragmentManager.BeginTransaction();
            var sampleClaimReviewFragment = new EnIReviewClaimFragment();
            sampleClaimReviewFragment._file = this._file;
            ft.Replace(Resource.Id.fragmentConstraintLayout, sampleClaimReviewFragment);
            // The back-stack entry lets Back, or the review screen's Cancel, return to this form.
            ft.AddToBackStack("");
            ft.Commit();
        }

        /// <summary>
        /// Mirrors the check onto the button: true from IsEmptyCheck means the form is complete and
        /// the date is valid.
        /// </summary>
        private void EnableCountinueButton(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            if (IsEmptyCheck())
            {
                ctnBtn.Enabled = true;
            }
            else
            {
                ctnBtn.Enabled = false;
            }
        }
        public void OnDateSet(DatePicker datePicker, int year, int monthOfYear, int dayOfMonth)
        {
            // The picker's month is zero-based, hence the +1: month 0 becomes January.
            var userSelectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth);
            var todaysDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            // Both sides are at midnight, so the difference is a whole number of days: tomorrow
            // gives Days 1, today 0, yesterday -1.
            diffrenceTime = userSelectedDate - todaysDate;
            formattedDate = userSelectedDate.ToString("yyyy-MM-dd");
            // Assigned last because setting the text fires AfterTextChanged, and IsEmptyCheck must
            // already see the new diffrenceTime and formattedDate.
            dateOfServiceEditText.Text = userSelectedDate.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Returns true only when the picked date is today or earlier and both fields have text. A
        /// future date shows the exceed-date message and returns false whatever the fields hold; in
        /// all other cases the message is hidden. For example, tomorrow gives Days 1, so Continue
        /// stays disabled even with a provider name typed.
        /// </summary>
        private bool IsEmptyCheck()
        {
            if (diffrenceTime.Days >= 1)
            {
                exceedDateText.Visibility = ViewStates.Visible;
                return false;
            }
            else if (diffrenceTime.Days < 1 && 
                      !string.IsNullOrEmpty(providerFacilityEditText.Text) &&
                      !string.IsNullOrEmpty(dateOfServiceEditText.Text))
            {
                exceedDateText.Visibility = ViewStates.Invisible;
                return true;
            }
            else if (string.IsNullOrEmpty(providerFacilityEditText.Text) || 
                     string.IsNullOrEmpty(dateOfServiceEditText.Text)){
                exceedDateText.Visibility = ViewStates.Invisible;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Keeps the dialog in Dialog_Alert, replacing any earlier reference.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, System.Action positiveButtonClicked, string negativeButtonText, System.Action negativeButtonClicked)
        {
            var builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            Dialog_Alert = builder.Create();
            Dialog_Alert.Show();
        }
    }
}
