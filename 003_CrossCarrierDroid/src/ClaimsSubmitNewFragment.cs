/*
 * Collects a new medical claim from the user and posts it through the claim service. When the view
 * is created, it loads currencies, countries and types of service, plus a patient list, and stores
 * them on the host ClaimsSubmitNewActivity; PopulateSpinners then binds those lists to the form
 * controls. Handlers for the date picker, the spinners and the photo screen keep the chosen values
 * in fields. On submit, IsEmptyCheck must pass before BuildClaimForSubmission reads those fields
 * and turns the selected photos into one base64 zip. The lists on the host activity are also read
 * by validation and claim building, so they must be loaded before either runs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;

using CrossCarrier;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Localizations;
using CrossCarrier.Services;
using Com.Adobe.Mobile;
using Java.Lang;
using Android.Graphics.Drawables;
using CrossCarrier.Utilities;
using XamSvg;

using String = System.String;
using System.Threading;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// Also acts as the date-set listener for DatePickerDialogFragment, so the picked date comes
	/// back through OnDateSet.
	/// </summary>
	public class ClaimsSubmitNewFragment : Android.Support.V4.App.Fragment, DatePickerDialog.IOnDateSetListener
	{
		/// <summary>
		/// Request code used both when starting the photo activity and when matching its result in
		/// OnActivityResult.
		/// </summary>
		private const int GET_IMAGES = 1;
		/// <summary>
		/// Type-of-service code that makes the extra "other services" row visible and editable.
		/// </summary>
		private const int SERVICE_CODE_OTHER = 8;

		/// <summary>
		/// Request code passed to RequestPermissions; OnRequestPermissionsResult matches it through
		/// its literal case 0.
		/// </summary>
		private const int REQUEST_READ_EXTERNALSTORAGE = 0;
		private const int REQUEST_WRITE_EXTERNALSTORAGE = 1;

		/// <summary>
		/// The service receives yyyy-MM-dd, while the field shows dd-MMM-yyyy; OnDateSet writes
		/// both forms.
		/// </summary>
		private const string DATE_FORMAT_FOR_SERVICE = "yyyy-MM-dd";
		private const string DATE_FORMAT_FOR_DISPLAY = "dd-MMM-yyyy";

		/// <summary>
		/// Allowed keys for the claim amount; CurrencySpinner_ItemSelected picks one of these sets
		/// based on the currency's decimal places.
		/// </summary>
		private const string KEYBOARD_FILTER_DECIMAL = "0123456789.";
		private const string KEYBOARD_FILTER_NO_DECIMAL = "0123456789";

		/// <summary>
		/// Replaced on every GetOptionsData call; only the dependents request receives its token.
		/// </summary>
		private CancellationTokenSource CTS;

		IClaimService claimSvc;
		IDependentsService depSvc;
		/// <summary>
		/// Request tasks are kept as fields so GetOptionsData can start all of them before awaiting
		/// any.
		/// </summary>
		System.Threading.Tasks.Task<ServiceResponse<DependentResponse>> dependentTask;
		System.Threading.Tasks.Task<ServiceResponse<CurrenciesResponse>> currencyTask;
		System.Threading.Tasks.Task<ServiceResponse<CountriesResponse>> countryTask;
		System.Threading.Tasks.Task<ServiceResponse<TypesOfServiceResponse>> typeOfServiceTask;

		ClaimsSubmitNewActivity activity;

		/// <summary>
		/// Service-format date (yyyy-MM-dd) set in OnDateSet and copied into the claim; it stays
		/// null until a date is picked.
		/// </summary>
		string formattedDate;
		string encodedZipFile;
		/// <summary>
		/// Photo locations returned by the add-photos activity; null until the first successful
		/// result, and replaced as a whole each time.
		/// </summary>
		string[] filePaths;
		/// <summary>
		/// Patient matched by name from the patient spinner; BuildClaimForSubmission reads its name
		/// and date of birth.
		/// </summary>
		Dependent selectedDependent;
		Java.IO.File firstImageFile;
		Java.IO.File secondImageFile;

		/// <summary>
		/// The most recent alert from ShowAlert; only this one can be closed through DismissAlert.
		/// </summary>
		AlertDialog Dialog_Alert;
		/// <summary>
		/// Loading/submitting progress dialog, reused by GetOptionsData and SubmitClaim_Click.
		/// </summary>
		AlertDialog dialog;

		/// <summary>
		/// Maps currency display name to currency code, filled in PopulateSpinners.
		/// </summary>
		Dictionary<string, string> currDict = new Dictionary<string, string>();

		/// <summary>
		/// Bitmaps tracked for RecyclePreviousBitmaps to recycle and clear.
		/// </summary>
		List<Bitmap> generatedBitmaps = new List<Bitmap>();

		View otherservicesView;
		Spinner typeofServiceSpinner, patientNameSpinner;
		AutoCompleteTextView currSpinner, countrySpinner;
		Button submit;
		LinearLayout otherservicesRow;
		EditText nickName,
		cliamAmount,
		dateofService,
		diagnosis,
		servicesProvided,
		healthcareProvider,
		providerCity, otherService;
		TextView addPhoto, otherServicesLabel, patientNameSpinnerTextView, typeOfServiceSpinnerTextView;
		ImageView disclosureIndicatorImageView;
		ScrollView scrollView;

		FontTextView userNameLabel, nickNameLabel, currencyLabel, claimAmountLabel, dateOfServiceLabel, typeOfServiceLabel, diagnosisLabel, servicesProvidedLabel, helathcareProviderLabel, providerCountryLabel, providerCityLabel;

		public string currencyNameval;
		public string currencyCodeval;
		public string countryVal;
		public string typeofServiceName;
		public int typeOfServiceCode;

		/// <summary>
		/// Sets up per-fragment state before any view exists. It reads the host activity and
		/// prepares the two temp image file handles that DeleteImageFiles removes after a
		/// successful submit.
		/// </summary>
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The cast requires this fragment to be hosted by ClaimsSubmitNewActivity, whose lists
			// are read and written throughout.
			activity = (ClaimsSubmitNewActivity)Activity;
			firstImageFile = new Java.IO.File(FileUtils.GetDefaultDirectoryForTempFiles(Activity), string.Format("submitClaim1.jpg", Guid.NewGuid()));
			secondImageFile = new Java.IO.File(FileUtils.GetDefaultDirectoryForTempFiles(Activity), string.Format("submitClaim2.jpg", Guid.NewGuid()));
			Analytics.TrackState("dordedex:jaldavel:claims:new claim:start", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:jaldavel:claims:new claim:start"));
		}

		/// <summary>
		/// Inflates the form, resolves the claim and dependents services, localizes labels and
		/// wires the click handlers. It then starts GetOptionsData without awaiting it, so the view
		/// is returned while the option lists are still loading.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.ClaimsSubmitNew, container, false);
			// The services must be resolved before GetOptionsData runs at the end of this method,
			// because that method calls them at once.
			claimSvc = App.Resolve<IClaimService>();
			depSvc = App.Resolve<IDependentsService>();

			addPhoto = view.FindViewById<TextView>(Resource.Id.addPhotos);
			submit = view.FindViewById<Button>(Resource.Id.submit);
			patientNameSpinner = view.FindViewById<Spinner>(Resource.Id.patientNameSpinner);
			nickName = view.FindViewById<EditText>(Resource.Id.claims_nickName);
			dateofService = view.FindViewById<EditText>(Resource.Id.dateOfServiceEditTxt);
			otherservicesView = view.FindViewById<View>(Resource.Id.otherservicesSeparatorView);
			otherservicesRow = view.FindViewById<LinearLayout>(Resource.Id.otherservicesrow);
			otherServicesLabel = view.FindViewById<TextView>(Resource.Id.otherServicesLabel);
			otherService = view.FindViewById<EditText>(Resource.Id.otherServicesEditText);
			diagnosis = view.FindViewById<EditText>(Resource.Id.diagnosisEditText);
			currSpinner = view.FindViewById<AutoCompleteTextView>(Resource.Id.bilingCurrencyEditTxt);
			countrySpinner = view.FindViewById<AutoCompleteTextView>(Resource.Id.providerCountryEditTxt);
			typeofServiceSpinner = view.FindViewById<Spinner>(Resource.Id.typeofserviceSpinner);
			servicesProvided = view.FindViewById<EditText>(Resource.Id.servicesEditText);
			healthcareProvider = view.FindViewById<EditText>(Resource.Id.healthcareEditTxt);
			providerCity = view.FindViewById<EditText>(Resource.Id.providerCityEditText);
			cliamAmount = view.FindViewById<EditText>(Resource.Id.claim_Amount);
			disclosureIndicatorImageView = view.FindViewById<ImageView>(Resource.Id.disclosureIndicatorImageView);
			scrollView = view.FindViewById<ScrollView>(Resource.Id.scrollView);

			userNameLabel = view.FindViewById<FontTextView>(Resource.Id.userNameLabel);
			nickNameLabel = view.FindViewById<FontTextView>(Resource.Id.nickNameLabel);
			currencyLabel = view.FindViewById<FontTextView>(Resource.Id.currencyLabel);
			claimAmountLabel = view.FindViewById<FontTextView>(Resource.Id.claimAmountLabel);
			dateOfServiceLabel = view.FindViewById<FontTextView>(Resource.Id.dateOfServiceLabel);
			typeOfServiceLabel = view.FindViewById<FontTextView>(Resource.Id.typeOfServiceLabel);
			diagnosisLabel = view.FindViewById<FontTextView>(Resource.Id.diagnosisLabel);
			servicesProvidedLabel = view.FindViewById<FontTextView>(Resource.Id.servicesProvidedLabel);
			helathcareProviderLabel = view.FindViewById<FontTextView>(Resource.Id.healthcareProviderLabel);
			providerCountryLabel = view.FindViewById<FontTextView>(Resource.Id.providerCountryLabel);
			providerCityLabel = view.FindViewById<FontTextView>(Resource.Id.providerCityLabel);

			userNameLabel.Text = Localization.SharedLocalization.GetString("Claims_ClaimRegarding");
			nickNameLabel.Text = Localization.SharedLocalization.GetString("Claims_ClaimNickname");
			currencyLabel.Text = Localization.SharedLocalization.GetString("Claims_BilledCurrency");
			claimAmountLabel.Text = Localization.SharedLocalization.GetString("Claims_ClaimAmount");
			dateOfServiceLabel.Text = Localization.SharedLocalization.GetString("Claims_DateOfServiceText");
			typeOfServiceLabel.Text = Localization.SharedLocalization.GetString("Claims_TypeOfService");
			otherServicesLabel.Text = Localization.SharedLocalization.GetString("Claims_OtherServices");
			diagnosisLabel.Text = Localization.SharedLocalization.GetString("Claims_Diagnosis");
			servicesProvidedLabel.Text = Localization.SharedLocalization.GetString("Claims_ServicesProvided");
			helathcareProviderLabel.Text = Localization.SharedLocalization.GetString("Claims_HealthcareProvider");
			providerCountryLabel.Text = Localization.SharedLocalization.GetString("Claims_ProviderCountry");
			providerCityLabel.Text = Localization.SharedLocalization.GetString("Claims_ProviderCity");

			SvgBitmapDrawable drawable = XamSvg.SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.icon_logout);
			drawable.SetColorFilter(BrandManager.GetGrayBreakLinesColor(), Android.Graphics.PorterDuff.Mode.SrcAtop);
			disclosureIndicatorImageView.Background = drawable;

			addPhoto.Text = Localization.SharedLocalization.GetString("Claims_AddPhotos");
			submit.Text = Localization.SharedLocalization.GetString("Common_Submit");
			// The other-services row starts hidden and disabled;
			// TypesOfServiceSpinner_ItemSelected shows it only for SERVICE_CODE_OTHER.
			otherservicesView.Visibility = ViewStates.Gone;
			otherservicesRow.Visibility = ViewStates.Gone;
			otherServicesLabel.Visibility = ViewStates.Gone;
			otherService.Enabled = false;

			BrandManager.SetStandardPositiveButtonDrawable(submit, Activity);

			// Not focusable, so a tap raises Click and opens the date picker instead of a
			// keyboard.
			dateofService.Focusable = false;
			addPhoto.Click += AddPhotos_Click;
			disclosureIndicatorImageView.Click += AddPhotos_Click;
			submit.Click += SubmitClaim_Click;

			dateofService.Click += (sender, args) =>
			{
				// Opens the picker at the current time and passes this fragment as the listener,
				// so the result arrives in OnDateSet.
				DatePickerDialogFragment frag = new DatePickerDialogFragment(Activity, DateTime.Now, this);
				frag.Show(FragmentManager, null);
			};

			GetOptionsData();
			return view;
		}

		/// <summary>
		/// Android months are zero-based, so monthOfYear is shifted by one (0 becomes month 1). The
		/// method stores the service-format string for submission and shows the display format in
		/// the field.
		/// </summary>
		public void OnDateSet(DatePicker datePicker, int year, int monthOfYear, int dayOfMonth)
		{
			DateTime selectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth);

			formattedDate = selectedDate.ToString(DATE_FORMAT_FOR_SERVICE);
			dateofService.Text = selectedDate.ToString(DATE_FORMAT_FOR_DISPLAY);
			// Caps the picker's selectable range at the current time.
			datePicker.MaxDate = DateUtilities.GetDateInMilliseconds(DateTime.Now);
		}

		/// <summary>
		/// Binds the lists loaded onto the host activity to the four pickers and subscribes their
		/// selection handlers. It must run only after GetOptionsData has filled memberList,
		/// currencyList, countryList and typeofServiceList, since it iterates each of them.
		/// </summary>
		private void PopulateSpinners()
		{
			List<string> patientNameList = new List<string>();
			List<string> currCodeList = new List<string>();
			List<string> currNameList = new List<string>();
			List<string> countryList = new List<string>();
			List<string> typeofServiceList = new List<string>();
			List<int> typeofServiceCodeList = new List<int>();

			foreach (var member in activity.memberList)
			{
				patientNameList.Add(member.firstName + " " + member.lastName);
			}

			// A blank first entry means no patient is chosen yet; IsEmptyCheck rejects a selection
			// with id 0.
			patientNameList.Insert(0, " ");
			patientNameSpinner.ItemSelected += PatientNameSpinner_ItemSelected;
			var patientAdapter = new GenericSpinnerAdapter(Activity, patientNameList);
			patientNameSpinner.Adapter = patientAdapter;

			foreach (var curr in activity.currencyList)
			{
				currNameList.Add(curr.currencyName);
				currCodeList.Add(curr.currencyCode);

				// Dictionary.Add throws on a duplicate key, so two currencies with the same name
				// would stop spinner setup here.
				currDict.Add(curr.currencyName, curr.currencyCode);
				// Sorting inside the loop still leaves the final list sorted alphabetically by
				// name.
				currNameList.Sort();
			}

			currSpinner.ItemClick += CurrencySpinner_ItemSelected;
			var currAdapter = new GenericSpinnerAdapter(Activity, currNameList);
			currSpinner.Adapter = currAdapter;

			foreach (var country in activity.countryList)
			{
				countryList.Add(country.CountryName);
				countryList.Sort();
			}

			countrySpinner.ItemClick += CountrySpinner_ItemSelected;
			var countryAdapter = new GenericSpinnerAdapter(Activity, countryList);
			countrySpinner.Adapter = countryAdapter;

			foreach (var service in activity.typeofServiceList)
			{
				typeofServiceList.Add(service.typeOfServiceName);
				typeofServiceCodeList.Add(service.typeOfServiceCode);
				typeofServiceList.Sort();

			}

			// The prompt is inserted after sorting so it stays at position 0, which IsEmptyCheck
			// treats as no type of service chosen.
			typeofServiceList.Insert(0, Localization.SharedLocalization.GetString("Claims_SelectOne"));
			typeofServiceSpinner.ItemSelected += TypesOfServiceSpinner_ItemSelected;
			var typeofServiceAdapter = new ArrayAdapter(Activity, Resource.Layout.CustomSpinnerRow, typeofServiceList);
			typeofServiceSpinner.Adapter = typeofServiceAdapter;
		}

		/// <summary>
		/// Starts the currency, country and type-of-service requests together, then builds the
		/// patient list, then awaits the three option responses. Only an OnError from those three
		/// sets servicesSuccessFull to false; the dependents branch does not change it. After the
		/// loading dialog closes, a failure shows an alert whose OK finishes the activity, and
		/// success fills the spinners.
		/// </summary>
		public async Task GetOptionsData()
		{
			CTS = null;
			CTS = new System.Threading.CancellationTokenSource();
			bool servicesSuccessFull = true;
			dialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Common_Loading..."), BrandManager.GetPrimaryAccentColor());
			// These three calls are started before the dependents await, so they run at the same
			// time as it.
			currencyTask = claimSvc.GetCurrencies();
			countryTask = claimSvc.GetCountries();
			typeOfServiceTask = claimSvc.GetGlobalTypesOfService();

			// A sequence number of "00" fetches dependents and adds the subscriber to them; any
			// other value gives a list holding only the subscriber.
			if (Configuration.SharedConfiguration.User.MemberUniqueSequenceNumber == "00")
			{
				dependentTask = depSvc.GetDependents(CTS.Token);
				ServiceResponse<DependentResponse> dependentResponse = await dependentTask;
				dependentResponse
				.OnSuccess((obj) =>
				{
					var first = Configuration.SharedConfiguration.GetFirstName();
					var last = Configuration.SharedConfiguration.GetLastName();
					// .Value requires the configuration to hold a date of birth; a null date would
					// throw here.
					DateTime dOB = Configuration.SharedConfiguration.GetDateOfBirth().Value;
					var UniqueSeqNo = Configuration.SharedConfiguration.GetMemberUniqueSequenceNumber();
					var Gender = Configuration.SharedConfiguration.GetGender();
					var relation = Configuration.SharedConfiguration.GetRelatonshipTypeAsString();

					DependentResponse objResult = dependentResponse.Data as DependentResponse;
					// On success, memberList becomes the dependents plus the subscriber built from
					// the signed-in user's configuration.
					activity.memberList = objResult.AddSubscriberToDepedentList(first, last, dOB, UniqueSeqNo, Gender, relation);
				})
				.OnInvalidSession(() => {
					MainApp.Me.HandleSessionExpired(Activity);
				})
				.OnError((obj) => {
				});
			}
			else
			{
				var first = Configuration.SharedConfiguration.GetFirstName();
				var last = Configuration.SharedConfiguration.GetLastName();
				DateTime dOB = Configuration.SharedConfiguration.GetDateOfBirth().Value;
				var UniqueSeqNo = Configuration.SharedConfiguration.GetMemberUniqueSequenceNumber();
				var Gender = Configuration.SharedConfiguration.GetGender();
				var relation = Configuration.SharedConfiguration.GetRelatonshipTypeAsString();
				// An empty DependentResponse is used only to build the one-entry list holding the
				// subscriber.
				DependentResponse objResult = new DependentResponse();
				activity.memberList = objResult.AddSubscriberToDepedentList(first, last, dOB, UniqueSeqNo, Gender, relation);
			}

			// The three awaits happen in sequence, but their requests were already started
			// together above.
			ServiceResponse<CurrenciesResponse> currResponse = await currencyTask;
			ServiceResponse<CountriesResponse> countryResponse = await countryTask;
			ServiceResponse<TypesOfServiceResponse> typeofServiceResp = await typeOfServiceTask;

			currResponse
			.OnSuccess((data) =>
			{
				activity.currencyList = currResponse.Data.Currencies;
			})
			.OnInvalidSession(() => {
				MainApp.Me.HandleSessionExpired(Activity);
			})
			.OnError((ex) =>
			{
				// These lambdas run synchronously inside the chained calls, so the flag is final
				// before the check below.
				servicesSuccessFull = false;
			});

			countryResponse
			.OnSuccess((data) =>
			{
				activity.countryList = countryResponse.Data.Countries;
			})
			.OnInvalidSession(() => {
				MainApp.Me.HandleSessionExpired(Activity);
			})
			.OnError((ex) =>
			{
				servicesSuccessFull = false;
			});

			typeofServiceResp
			.OnSuccess((data) =>
			{
				activity.typeofServiceList = typeofServiceResp.Data.typeOfServiceList;
			})
			.OnInvalidSession(() => {
				MainApp.Me.HandleSessionExpired(Activity);
			})
			.OnError((ex) =>
			{
				servicesSuccessFull = false;
			});

			// The loading dialog closes before either the error alert or the spinner population.
			dialog.Dismiss();

			if (servicesSuccessFull == false)
			{
				ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Common_ServicesUnable"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlertAndGoBack, null, null);
			}
			else
			{
				PopulateSpinners();
			}
		}

		/// <summary>
		/// Reads the selected name and finds the matching service in the host's list by exact name.
		/// A selection with no match, such as the "Select one" prompt, gives code 0. Code 8 shows
		/// and enables the other-services row; any other code hides it and turns off its focus.
		/// </summary>
		private void TypesOfServiceSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			var spinner = (Spinner)sender;
			// The name is kept in a field because BuildClaimForSubmission later looks up the
			// service by it.
			typeofServiceName = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
			TypesOfService selectedService = activity.typeofServiceList.Find(r => r.typeOfServiceName == typeofServiceName);
			typeOfServiceCode = selectedService != null ? selectedService.typeOfServiceCode : 0;
			if (typeOfServiceCode == SERVICE_CODE_OTHER)
			{
				otherservicesView.Visibility = ViewStates.Visible;
				otherservicesRow.Visibility = ViewStates.Visible;
				otherServicesLabel.Visibility = ViewStates.Visible;
				otherService.Enabled = true;
				otherService.Focusable = true;
				otherService.FocusableInTouchMode = true;
			}
			else
			{
				otherservicesView.Visibility = ViewStates.Gone;
				otherservicesRow.Visibility = ViewStates.Gone;
				otherServicesLabel.Visibility = ViewStates.Gone;
				otherService.Enabled = false;
				otherService.Focusable = false;
				otherService.FocusableInTouchMode = false;
			}
		}

		/// <summary>
		/// Clears the amount and adapts its input rules to the chosen currency's decimal places.
		/// The amount is cleared because text typed under the previous currency's rules may not fit
		/// the new ones. For example, a currency with 2 decimal places gives DecimalFilter(3),
		/// while a currency with 0 decimal places gives DecimalFilter(0) and digits-only keys.
		/// </summary>
		private void CurrencySpinner_ItemSelected(object sender, AdapterView.ItemClickEventArgs e)
		{
			cliamAmount.Text = string.Empty;

			var autoCompleteTextView = (AutoCompleteTextView)sender;
			autoCompleteTextView.Error = null;
			// e.Position indexes the adapter's current items, which may be filtered by typing, so
			// the name is read from the adapter rather than from the source list.
			currencyNameval = string.Format("{0}", autoCompleteTextView.Adapter.GetItem(e.Position));
			// The case-insensitive lookup expects the name to exist in currencyList; a null result
			// would throw on decimalPlaces.
			int decimalPlace = (int)activity.currencyList.Find(r => r.currencyName.ToLower().Equals(currencyNameval.ToLower())).decimalPlaces;
			// The decimal-friendly defaults are applied first; the zero-places branch then narrows
			// them.
			cliamAmount.KeyListener = DigitsKeyListener.GetInstance(KEYBOARD_FILTER_DECIMAL);
			cliamAmount.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagSigned | Android.Text.InputTypes.NumberFlagDecimal;

			if (decimalPlace == 0)
			{
				cliamAmount.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagSigned | Android.Text.InputTypes.NumberFlagDecimal;
				cliamAmount.KeyListener = DigitsKeyListener.GetInstance(KEYBOARD_FILTER_NO_DECIMAL);
				cliamAmount.SetFilters(new IInputFilter[] { new DecimalFilter(0) });
			}
			else
			{
				cliamAmount.SetFilters(new IInputFilter[] { new DecimalFilter(decimalPlace + 1) });
			}
		}

		/// <summary>
		/// Only clears a validation error; the country text itself is read from the field during
		/// validation and building.
		/// </summary>
		private void CountrySpinner_ItemSelected(object sender, AdapterView.ItemClickEventArgs e)
		{
			var autoCompleteTextView = (AutoCompleteTextView)sender;
			autoCompleteTextView.Error = null;
		}

		/// <summary>
		/// Resolves the selected display name back to a patient in memberList. The blank first
		/// entry is passed in as well; whatever the lookup returns for it becomes
		/// selectedDependent.
		/// </summary>
		private void PatientNameSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			Console.WriteLine("Selected Name = " + patientNameSpinner.SelectedItem);
			Console.WriteLine("Selected Name Id = " + patientNameSpinner.SelectedItemPosition.ToString());

			selectedDependent = Dependent.GetDependentByNameFromList((string)patientNameSpinner.SelectedItem, activity.memberList);
		}

		/// <summary>
		/// Runs only when IsEmptyCheck passes. It shows a submitting dialog, builds the claim
		/// (which decodes and zips the photos), posts it, and handles the response. On success it
		/// deletes the temp image files and shows a message whose button finishes the activity;
		/// global users get a message formatted with the returned data. On error the alert only
		/// closes, so the user can retry with the form intact. The progress dialog closes after the
		/// response handlers have run.
		/// </summary>
		private async void SubmitClaim_Click(object sender, EventArgs e)
		{
			Analytics.TrackState("submit claims", AdobeAnalyticsHelper.CreateActionAnalytics(true, "jaldavel:claims:submit claim", "dordedex:jaldavel:claims:claim details", ""));

			if (IsEmptyCheck())
			{
				dialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Common_Submitting"), BrandManager.GetPrimaryAccentColor());
				GlobalClaim submittedClaim = await BuildClaimForSubmission();
				(await claimSvc.PostNewClaim(submittedClaim))
				.OnSuccess((data) =>
				{
					Analytics.TrackAction("submit claims global success", AdobeAnalyticsHelper.CreateActionAnalyticsWithKPI(true, "dordedex:jaldavel:claims:new claim:review:global", true, "dordedex:jaldavel:claims:new claim global", 2, "claim submit global:complete success"));
					DeleteImageFiles();
					RecyclePreviousBitmaps();
					if (Configuration.SharedConfiguration.IsGlobalUser())
					{
						ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Success"), string.Format(Localization.SharedLocalization.GetString("Claims_GlobalSuccessMessage"), data), Localization.SharedLocalization.GetString("Common_Close"), DismissAlertAndGoBack, null, null);
					}
					else
					{
						ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_ThankYou"), Localization.SharedLocalization.GetString("Claims_EnISuccessMessage"), Localization.SharedLocalization.GetString("Common_Close"), DismissAlertAndGoBack, null, null);
					}
				})
				.OnInvalidSession(() =>
				{
					MainApp.Me.HandleSessionExpired(Activity);
				})
				.OnError((ex) =>
				{
					Analytics.TrackAction("submit claims global error", AdobeAnalyticsHelper.CreateActionAnalyticsWithKPI(true, "dordedex:jaldavel:claims:new claim:review:global", true, "dordedex:jaldavel:claims:new claim global", 2, "claim submit global:complete error"));
					ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Claims_FailureMessage"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
				});

				dialog.Dismiss();
			}
		}

		/// <summary>
		/// Opens the photo-selection activity when read-storage permission is held, passing the
		/// current paths; otherwise it requests the permission, and the grant callback opens the
		/// same activity.
		/// </summary>
		private void AddPhotos_Click(object sender, EventArgs e)
		{
			if (PermissionUtils.HasReadExternalStoragePermission(Activity))
			{
				var intent = new Intent(activity, typeof(ClaimsSubmitAddPhotosGlobalActivity));
				intent.PutStringArrayListExtra("filePaths", filePaths);
				StartActivityForResult(intent, GET_IMAGES);
			}
			else
			{
				GetSDPermissions();
			}
		}

		/// <summary>
		/// Case 0 matches REQUEST_READ_EXTERNALSTORAGE. A single granted result repeats the launch
		/// from AddPhotos_Click; a denial shows a long toast and the form stays as it is.
		/// </summary>
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			switch (requestCode)
			{
				case 0:
					if (grantResults.Length == 1 && grantResults[0] == Permission.Granted)
					{
						var intent = new Intent(activity, typeof(ClaimsSubmitAddPhotosGlobalActivity));
						intent.PutStringArrayListExtra("filePaths", filePaths);
						StartActivityForResult(intent, GET_IMAGES);
					}
					else
					{
						Toast.MakeText(Activity, "Please allow the app to access Images to use this feature", ToastLength.Long).Show();
					}
					break;
				default:
					break;
			}
		}

		private void GetSDPermissions()
		{
			RequestReadExternalStoragePermission();
		}

		private void RequestReadExternalStoragePermission()
		{
			RequestPermissions(new[] { Android.Manifest.Permission.ReadExternalStorage }, REQUEST_READ_EXTERNALSTORAGE);
		}

		/// <summary>
		/// Maps the validated form into a GlobalClaim. It depends on IsEmptyCheck having passed:
		/// selectedDependent, formattedDate and filePaths must be set, and the amount text must
		/// parse. Each photo is decoded at reduced size, converted to bytes and recycled at once.
		/// The bytes go into one zip, which is stored base64-encoded with name "images" and type
		/// "zip".
		/// </summary>
		private async System.Threading.Tasks.Task<GlobalClaim> BuildClaimForSubmission()
		{
			GlobalClaim returnValue = new GlobalClaim();
			returnValue.patientName = selectedDependent.firstName + " " + selectedDependent.lastName;
			returnValue.claimNickname = nickName.Text;

			returnValue.patientDateOfBirth = selectedDependent.dateOfBirth.ToString(DATE_FORMAT_FOR_SERVICE);

			// The currency code is looked up by name again; if no currency matches, currencyBilled
			// stays unset.
			Currency currency = activity.currencyList.Find(r => r.currencyName.ToLower().Equals(currSpinner.Text.ToLower()));
			if (currency != null)
				returnValue.currencyBilled = currency.currencyCode;

			// IsEmptyCheck already confirmed that decimal.TryParse accepts this same text, so
			// Parse succeeds here.
			var claimAmountSubmitted = decimal.Parse(cliamAmount.Text);

			returnValue.totalBilledAmount = claimAmountSubmitted.ToString();

			returnValue.dateOfService = formattedDate;
			returnValue.diagnosis = diagnosis.Text;

			returnValue.typeOfService = new TypesOfService();

			// Matches case-insensitively on the name saved by the type-of-service handler,
			// replacing the empty instance created above.
			TypesOfService typeOfService = activity.typeofServiceList.Find(r => r.typeOfServiceName.ToLower().Equals(typeofServiceName.ToLower()));
			returnValue.typeOfService = typeOfService;
			returnValue.servicesProvided = servicesProvided.Text;

			if (!string.IsNullOrEmpty(otherService.Text))
			{
				returnValue.otherService = otherService.Text;
			}
			else
			{
				// An empty string is sent rather than null when no other service was entered.
				returnValue.otherService = string.Empty;
			}

			returnValue.providerName = healthcareProvider.Text;
			returnValue.providerCity = providerCity.Text;

			returnValue.providerCountry = countrySpinner.Text;

			List<byte[]> byteArrayList = new List<byte[]>();

			// Recycles any tracked bitmaps before decoding new ones, so earlier bitmaps are freed
			// first.
			RecyclePreviousBitmaps();
			foreach (string filePathUnCast in filePaths)
			{
				if (filePathUnCast != null && !string.IsNullOrEmpty(filePathUnCast))
				{
					Android.Net.Uri uri = Android.Net.Uri.Parse(filePathUnCast);
					// Each path is parsed as a Uri and passed back as a string, because decodeFile
					// opens it through the ContentResolver.
					var bitmap = decodeFile(uri.ToString());
					// Photos that cannot be opened or decoded give null and are left out of the
					// zip, not failing the submit.
					if (bitmap == null)
						continue;
					byte[] bytes = await BitmapHelpers.GetBytesFromBitmapAsync(bitmap);
					byteArrayList.Add(bytes);
					// Recycled as soon as its bytes are taken, so only one decoded photo is held
					// in memory at a time.
					bitmap.Recycle();
				}
			}

			// Zips every collected byte array, using "jpg" as the entry file type.
			byte[] zipFile = FileUtilities.CreateZipFile(byteArrayList, "jpg");

			encodedZipFile = System.Convert.ToBase64String(zipFile);

			returnValue.image = encodedZipFile; 
			returnValue.imageName = "images";
			returnValue.imageType = "zip";
			return returnValue;
		}

		/// <summary>
		/// Decodes a content Uri into a bitmap that is no larger than about 300 pixels on its
		/// longest side. A first pass reads only the dimensions. The power-of-two sample size is
		/// then the rounded log base 0.5 of 300 divided by the longest side. For a 1200x900 image:
		/// 300/1200 is 0.25, the log is exactly 2, and the scale is 4, giving 300x225. For a 1000
		/// pixel side: 0.3 gives about 1.74, which rounds to 2, so the scale is 4 and the side
		/// becomes 250. An IOException returns null.
		/// </summary>
		public Bitmap decodeFile(string imagePath)
		{
			Bitmap b = null;
			try
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse(imagePath);
				//Decode image size
				Stream info = Android.App.Application.Context.ContentResolver.OpenInputStream(uri);
				// With InJustDecodeBounds set, only OutWidth and OutHeight are filled; no pixels
				// are allocated.
				BitmapFactory.Options o = new BitmapFactory.Options();
				o.InJustDecodeBounds = true;
				BitmapFactory.DecodeStream(info, null, o);

				info.Close();

				int REQUIRED_SIZE = 300;
				int scale = 1;

				// Images already within 300 pixels on both sides keep scale 1 and are decoded at
				// full size.
				if (o.OutHeight > REQUIRED_SIZE || o.OutWidth > REQUIRED_SIZE)
				{
					scale = (int)System.Math.Pow(2, (int)System.Math.Round(System.Math.Log(REQUIRED_SIZE / (double)System.Math.Max(o.OutHeight, o.OutWidth)) / System.Math.Log(0.5)));
				}
				//Decode with inSampleSize
				Stream info2 = Android.App.Application.Context.ContentResolver.OpenInputStream(uri);

				BitmapFactory.Options o2 = new BitmapFactory.Options();
				o2.InSampleSize = scale;

				b = BitmapFactory.DecodeStream(info2, null, o2);
				info2.Close();
			}
			catch (IOException)
			{
			}
			return b;
		}

		/// <summary>
		/// Recycles each tracked bitmap and then empties the list, so a later call cannot recycle
		/// the same bitmap twice.
		/// </summary>
		private void RecyclePreviousBitmaps()
		{
			foreach (Bitmap bitmap in generatedBitmaps)
			{
				bitmap.Recycle();
			}
			generatedBitmaps.Clear();
		}

		/// <summary>
		/// Checks the fields in form order and stops at the first problem. That field gets an error
		/// marker or alert and takes focus or scroll position, and the method returns false; if
		/// every check passes it returns true. Currency and country must also match an entry in the
		/// loaded lists, ignoring case. Free text that matches no entry is rejected, as is an
		/// amount that decimal.TryParse cannot read. At least one photo path is required.
		/// </summary>
		private bool IsEmptyCheck()
		{
			// iterate through all fields and make sure all EditText fields are not empty

			bool returnValue = true;

			// Id 0 is taken as the blank first entry added by PopulateSpinners.
			if (patientNameSpinner.SelectedItemId == 0)
			{
				// If the selected row view is a TextView, it is turned into an inline red prompt;
				// otherwise the method falls back to an alert dialog.
				View view = patientNameSpinner.SelectedView;
				if (view != null && view is TextView)
				{
					patientNameSpinnerTextView = view as TextView;
					patientNameSpinnerTextView.SetTextColor(Android.Graphics.Color.Red);
					// An empty error string still makes the TextView show its error marker.
					patientNameSpinnerTextView.Error = "";
					patientNameSpinnerTextView.Text = Localization.SharedLocalization.GetString("Claims_PleaseEnterPatientName");
					scrollView.ScrollTo(patientNameSpinnerTextView.Left, patientNameSpinnerTextView.Top);
				}
				else
				{
					ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Claims_PleaseSelectPatientName"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
					scrollView.ScrollTo(patientNameSpinner.Left, patientNameSpinner.Top);
				}
				return false;
			}


			if (string.IsNullOrEmpty(nickName.Text))
			{
				nickName.Error = Localization.SharedLocalization.GetString("Claims_PleaseEnterNickName");
				nickName.RequestFocus();
				return false;
			}

			if (string.IsNullOrEmpty(currSpinner.Text))
			{
				currSpinner.Error = Localization.SharedLocalization.GetString("Claims_SelectCurrency");
				currSpinner.RequestFocus();
				return false;
			}

			if (!activity.currencyList.Exists(r => r.currencyName.ToLower().Equals(currSpinner.Text.ToLower())))
			{
				currSpinner.Error = Localization.SharedLocalization.GetString("Claims_SelectCurrency");
				currSpinner.RequestFocus();
				return false;
			}

			decimal parsedAmount;
			if (string.IsNullOrEmpty(cliamAmount.Text) || !decimal.TryParse(cliamAmount.Text, out parsedAmount))
			{
				cliamAmount.Error = Localization.SharedLocalization.GetString("Claims_PleaseEnterClaimAmount");
				cliamAmount.RequestFocus();
				return false;
			}

			if (string.IsNullOrEmpty(dateofService.Text))
			{
				dateofService.Error = Localization.SharedLocalization.GetString("Claims_PleaseEnterDateOfService");
				dateofService.RequestFocus();
				return false;
			}

			// Position 0 is the localized "Select one" prompt inserted in PopulateSpinners.
			if (typeofServiceSpinner.SelectedItemPosition == 0)
			{
				View view = typeofServiceSpinner.SelectedView;
				if (view != null && view is TextView)
				{
					typeOfServiceSpinnerTextView = view as TextView;
					typeOfServiceSpinnerTextView.SetTextColor(Android.Graphics.Color.Red);
					typeOfServiceSpinnerTextView.Error = "";
					typeOfServiceSpinnerTextView.Text = Localization.SharedLocalization.GetString("Claims_PleaseEnterTypeOfService");
					typeOfServiceSpinnerTextView.RequestFocus();
				}
				else
				{
					ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Claims_PleaseSelectTypeOfService"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
					typeofServiceSpinner.RequestFocus();
				}
				return false;
			}

			if (string.IsNullOrEmpty(diagnosis.Text))
			{
				diagnosis.Error = Localization.SharedLocalization.GetString("Claims_PleaseEnterDiagnosis");
				diagnosis.RequestFocus();
				return false;
			}

			if (string.IsNullOrEmpty(servicesProvided.Text))
			{
				servicesProvided.Error = Localization.SharedLocalization.GetString("Claims_PleaseEnterServiceProvided");
				servicesProvided.RequestFocus();
				return false;
			}

			if (string.IsNullOrEmpty(healthcareProvider.Text))
			{
				healthcareProvider.Error = Localization.SharedLocalization.GetString("Claims_PleaseEnterProviderName");
				healthcareProvider.RequestFocus();
				return false;
			}

			string countrySelected = countrySpinner.Text;
			if (string.IsNullOrEmpty(countrySelected))
			{
				countrySpinner.Error = Localization.SharedLocalization.GetString("Claims_PleaseSelectCountry");
				countrySpinner.RequestFocus();
				return false;
			}

			if (!activity.countryList.Exists(r => r.CountryName.ToLower().Equals(countrySelected.ToLower())))
			{
				countrySpinner.Error = Localization.SharedLocalization.GetString("Claims_PleaseSelectCountry");
				countrySpinner.RequestFocus();
				return false;
			}

			if (string.IsNullOrEmpty(providerCity.Text))
			{
				providerCity.Error = Localization.SharedLocalization.GetString("Claims_PleaseEnterProviderCity");
				providerCity.RequestFocus();
				return false;
			}

			// Covers both no result yet (null) and a returned empty list.
			if (filePaths == null || filePaths.Length < 1)
			{
				addPhoto.Error = Localization.SharedLocalization.GetString("Claims_Photo");
				addPhoto.RequestFocus();
				return false;
			}

			return returnValue;
		}

		/// <summary>
		/// Accepts only OK results for GET_IMAGES that carry data, replacing filePaths with the
		/// returned string list; any other result keeps the previous paths.
		/// </summary>
		public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			if (data != null && requestCode == GET_IMAGES && (Result)resultCode == Result.Ok)
			{
				filePaths = data.GetStringArrayListExtra("filePaths").Cast<string>().ToArray();
			}
		}

		/// <summary>
		/// Closes both tracked dialogs before the fragment is destroyed, then drops their
		/// references.
		/// </summary>
		public override void OnDestroy()
		{
			DismissAlert();
			Dialog_Alert = null;
			DismissSecondDialog();
			dialog = null;
			base.OnDestroy();
			GC.Collect();
		}

		/// <summary>
		/// Deletes the two temp image files prepared in OnCreate; it is called only after a
		/// successful submit.
		/// </summary>
		private void DeleteImageFiles()
		{
			if (firstImageFile != null)
				firstImageFile.Delete();
			
			if (secondImageFile != null)
				secondImageFile.Delete();
		}

		/// <summary>
		/// Builds the alert through AlertUtils and stores it in Dialog_Alert, replacing any earlier
		/// reference, so DismissAlert and OnDestroy can close it.
		/// </summary>
		public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
		{
			AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
			Dialog_Alert = builder.Create();
			Dialog_Alert.Show();
		}

		/// <summary>
		/// Used where the screen cannot continue: after an options-load failure and after a
		/// successful submit. It closes the alert and finishes the host activity.
		/// </summary>
		void DismissAlertAndGoBack()
		{
			DismissAlert();
			Activity.Finish();
		}

		/// <summary>
		/// Only closes the alert if one exists and is still showing, so calling it repeatedly or
		/// before any alert has no effect.
		/// </summary>
		void DismissAlert()
		{
			if (Dialog_Alert != null && Dialog_Alert.IsShowing == true)
			{
				Dialog_Alert.Dismiss();
			}
		}

		void DismissSecondDialog()
		{
			if (dialog != null && dialog.IsShowing == true)
			{
				dialog.Dismiss();
			}
		}
	}
}
