/*
 * Drives the pill search form: the user types an imprint and picks a color and a shape from lists
 * loaded from the medicine cabinet service, and Search opens PillResultsActivity with those three
 * values as intent extras. OnStart shows a loading dialog and fetches colors, then shapes, one
 * after the other; if either fetch fails, an error alert appears whose OK button closes the
 * activity. The Search button stays disabled until the imprint is non-empty and both pickers show
 * something other than their localized "all" placeholder texts. That check is repeated after every
 * edit and every pick, and each picker is a fresh list dialog whose chosen item's id is kept for
 * the search.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using Com.Adobe.Mobile;
using System.Collections.Generic;
using CrossCarrier.DataHolder;
using CrossCarrier.Services;
using CrossCarrier.Localizations;
using AColor = Android.Graphics.Color;
using CrossCarrier.Model.PillIdentifier;
using PillColor = CrossCarrier.Model.PillIdentifier.PillColor;
using PillShape = CrossCarrier.Model.PillIdentifier.PillShape;
using PillColorResponse = CrossCarrier.Model.PillIdentifier.PillColorResponse;

namespace CrossCarrier.Droid
{
    public class PillIdentifierFragment : Android.App.Fragment
    {
		
		private TextView PillColorTextView;
		private TextView PillShapeTextView;
		private TextView PillColorLabel;
		private TextView PillShapeLabel;
		private TextView PillIdentifier_Page_Description;
		private DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;
		private Button PillSearchButton;
        private EditText ImprintEditText;
        View mainView;
        private IMedicineCabinetService medicineCabinetSvc;
		private List<PillColor> pillColorList;
		private List<PillShape> pillShapeList;
        private Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        private Android.App.AlertDialog SpinnerDialog;
		private Android.App.AlertDialog Dialog_Alert;
        /// <summary>
        /// Ids of the last picked color and shape. They stay null until a pick is made, and the
        /// search sends "-1" in that case.
        /// </summary>
        private string SelectedColorId;
        private string SelectedShapeId;
		private ProgressBar loadingBar;
		/// <summary>
		/// Created anew on each OnStart and read by both criteria calls for their token.
		/// </summary>
		private CancellationTokenSource CTS;


		/// <summary>
		/// Sets the toolbar title when the host is the shared base activity and resolves the
		/// medicine cabinet service used by the criteria calls. It also enables the options menu so
		/// the Home button reaches OnOptionsItemSelected.
		/// </summary>
		public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

			if (Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifier")); 
			}

			medicineCabinetSvc = CrossCarrier.App.Resolve<IMedicineCabinetService>();

			SetHasOptionsMenu(true);
			Analytics.TrackState("health4me:prescriptions:medicine cabinet:identify pill:complete", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:identify pill:complete"));
        }

		/// <summary>
		/// This is async void because it is a lifecycle override. It runs on every start, so
		/// returning to this screen reloads both lists. The loading dialog is shown before the
		/// fetch and dismissed after it, whether or not the data arrived.
		/// </summary>
		public override async void OnStart()
		{
			base.OnStart();

            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("MedicineCabinet_GettingPillInfo"));
            loadingIndicatorDialog.Show();
            // A new token source must exist before GetPillData runs, since both service calls read
            // CTS.Token.
            CTS = new System.Threading.CancellationTokenSource();
            bool dataSuccess = await GetPillData();

			// On failure the error alert is shown first and the loading dialog is dismissed right
			// after, leaving only the alert on screen.
			if (dataSuccess == false) {

				ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"),
				  Localization.SharedLocalization.GetString("Common_ServiceErrorMsg"), Localization.SharedLocalization.GetString("Common_OK"), () => DismissAlertAndGoBack(), null, null);
			}
			DismissDialog();
        }

        /// <summary>
        /// Awaits colors and then shapes in sequence, not in parallel. The shape call runs even if
        /// colors failed, and the result is true only when both calls report success.
        /// </summary>
        private async Task<bool> GetPillData()
        {
            bool receivedData = true;

            bool receivedPillColorData = await GetPillColorData();

            bool receivedPillShapeData = await GetPillShapeData();

            if (receivedPillColorData == false || receivedPillShapeData == false)
            {
                receivedData = false;
            }

            return receivedData;
        }

        /// <summary>
        /// Restores the form to full opacity and hides the inline progress bar; uiNonAccessible
        /// does the reverse, dimming to 0.3 alpha and showing the bar.
        /// </summary>
        private void uiAccessible()
        {
            mainView.Alpha = 1f;
            loadingBar.Visibility = ViewStates.Gone;
        }

        private void uiNonAccessible()
        {
            mainView.Alpha = 0.3f;
            loadingBar.Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// Binds the views, sets every localized text and wires the handlers. The color and shape
        /// value fields start with the "all colors" and "all shapes" texts, which also serve as the
        /// "nothing picked yet" markers that the Search checks compare against.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			var view = inflater.Inflate(Resource.Layout.PillIdentifier, container, false);
			mainView = view;
            PillColorTextView = view.FindViewById<TextView>(Resource.Id.PillColorTextView);
			PillShapeTextView = view.FindViewById<TextView>(Resource.Id.PillShapeTextView);
			PillIdentifier_Page_Description = view.FindViewById<TextView>(Resource.Id.PillIdentifier_Page_Description);
			PillSearchButton = view.FindViewById<Button>(Resource.Id.PillSearchButton);
            ImprintEditText = view.FindViewById<EditText>(Resource.Id.ImprintEditText);
			loadingBar = view.FindViewById<ProgressBar>(Resource.Id.FormularyUpdateLoadingBar);
			loadingBar.Visibility = ViewStates.Gone;
            PillColorLabel = view.FindViewById<TextView>(Resource.Id.PillColorTextView_Label);
			PillShapeLabel = view.FindViewById<TextView>(Resource.Id.PillShapeTextView_Label);

			BrandManager.SetStandardPositiveButtonDrawable(PillSearchButton, this.Activity);
			// Stays disabled until the TextChanged check below or a picker selection finds
			// imprint, color and shape all filled in.
			PillSearchButton.Enabled = false;

			//Cross Branding - text display
			ImprintEditText.Hint = Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierSearch");
			PillColorLabel.Text = Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierColor");
			PillColorTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierAllColors");
			PillShapeLabel.Text = Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierShape");
			PillShapeTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierAllShapes");
			PillIdentifier_Page_Description.Text = Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierDescription");
			PillSearchButton.Text = Localization.SharedLocalization.GetString("Common_Search");


			// The label and the value field open the same picker, so a tap on either part of the
			// row works.
			PillColorLabel.Click += (sender, e) => 
			{
				PillColorListView_Click();
			};

			PillColorTextView.Click += (sender, e) =>
			{
				PillColorListView_Click();
			};

			PillColorLabel.Focusable = true;

			PillShapeLabel.Click += (sender, e) =>
			{
				PillShapeListView_Click();
			};

			PillShapeTextView.Click += (sender, e) =>
			{
				PillShapeListView_Click();
			};

			PillSearchButton.Click += (sender, e) =>
            {
                PillSearchButton_Click();
			};

			// Enables Search only when all three inputs are set, e.g. imprint "ABC" with both
			// picker texts changed from their placeholders. Clearing the imprint or leaving a
			// placeholder in place disables it again.
			ImprintEditText.TextChanged += (sender, e) =>
			{
                if (!ImprintEditText.Text.ToString().Equals("") && !PillShapeTextView.Text.ToString().Equals(Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierAllShapes"))
                   && !PillColorTextView.Text.ToString().Equals(Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierAllColors")))
                {
                    PillSearchButton.Enabled = true;
                }
                else
                {
                    PillSearchButton.Enabled = false;
                }
			};


            return view;
        }

		

		public override void OnResume()
		{
			base.OnResume();
            Analytics.TrackState("health4me:prescriptions:medicine cabinet:identify pill:start", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:identify pill:start"));

        }

		

		public override void OnStop()
		{
			base.OnStop();
		}


		#region Pill identifier Search Click Handling
		/// <summary>
		/// Builds a new list dialog over pillColorList, as loaded in OnStart, on each tap. It keeps
		/// the dialog in SpinnerDialog so the item handler can close it.
		/// </summary>
		void PillColorListView_Click()
		{

			View view = ((LayoutInflater)Activity.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.SimpleListView, null);
			ListView listView = view.FindViewById<ListView>(Resource.Id.listView);
			PillColorAdapter adapter = new PillColorAdapter(Activity, pillColorList);
			listView.Adapter = adapter;
			listView.ItemClick += spinner_ColorClicked;

			Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(Activity);
			builder.SetView(view);
			builder.SetTitle(Localization.SharedLocalization.GetString("MedicineCabinet_SelectAColor"));
			SpinnerDialog = builder.Create();
			SpinnerDialog.Show();
		}

		/// <summary>
		/// Same as the color picker but over pillShapeList. Both pickers share SpinnerDialog, which
		/// holds whichever dialog was opened last.
		/// </summary>
		void PillShapeListView_Click()
		{

			View view = ((LayoutInflater)Activity.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.SimpleListView, null);
			ListView listView = view.FindViewById<ListView>(Resource.Id.listView);
			PillShapeAdapter adapter = new PillShapeAdapter(Activity, pillShapeList);
			listView.Adapter = adapter;
            listView.ItemClick += spinner_ShapeClicked;

			Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(Activity);
			builder.SetView(view);
			builder.SetTitle(Localization.SharedLocalization.GetString("MedicineCabinet_SelectAShape"));
			SpinnerDialog = builder.Create();
			SpinnerDialog.Show();
		}
		/// <summary>
		/// Passes the trimmed imprint and the picked ids, sending the string "-1" for an id not yet
		/// chosen. PillResultsActivity reads them back by the same extra keys.
		/// </summary>
		void PillSearchButton_Click()
        {

			Intent intent = new Intent(Activity, typeof(PillResultsActivity));
			intent.PutExtra("ImprintText", ImprintEditText.Text.ToString().Trim());
            intent.PutExtra("ColorID", SelectedColorId != null? SelectedColorId: "-1");
            intent.PutExtra("ShapeID", SelectedShapeId != null? SelectedShapeId: "-1");
			StartActivity(intent);
		}

		/// <summary>
		/// Closes the picker, shows the chosen color name and stores its id, then reruns the Search
		/// check. Color is known to be set here, so only the imprint and the shape are tested.
		/// </summary>
		void spinner_ColorClicked(object sender, AdapterView.ItemClickEventArgs e)
		{
			if (SpinnerDialog != null)
			{
				SpinnerDialog.Cancel();
			}

			ListView listView = (ListView)sender;
			// e.Position indexes pillColorList directly; that lines up because the adapter was
			// built from the same list.
			PillColor pillColor = pillColorList[e.Position];

			PillColorTextView.Text = pillColor.name;
			SelectedColorId = pillColor.id;
            if (!ImprintEditText.Text.ToString().Equals("") && !PillShapeTextView.Text.ToString().Equals(Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierAllShapes")))
            { 
                PillSearchButton.Enabled = true;
            }
            else
            {
                PillSearchButton.Enabled = false;
            }
		}

		/// <summary>
		/// Mirrors the color handler: it stores the shape id and name, then enables Search only if
		/// the imprint is non-empty and a color has been picked.
		/// </summary>
		void spinner_ShapeClicked(object sender, AdapterView.ItemClickEventArgs e)
		{
			if (SpinnerDialog != null)
			{
				SpinnerDialog.Cancel();
			}

			ListView listView = (ListView)sender;
            PillShape pillShape = pillShapeList[e.Position];

            SelectedShapeId = pillShape.id;
			PillShapeTextView.Text = pillShape.name;
            if (!ImprintEditText.Text.ToString().Equals("") && !PillColorTextView.Text.ToString().Equals(Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifierAllColors")))
            {
                PillSearchButton.Enabled = true;
            }
            else
            {
                PillSearchButton.Enabled = false;
            }
		}

		#endregion

		#region Service Calls
        /// <summary>
        /// Fetches the color choices using the current token. returnValue starts true and only the
        /// error handler sets it to false, so an invalid session, which is handed to the app's
        /// session-expired handling, still counts as success here.
        /// </summary>
        private async Task<bool> GetPillColorData()
        {
            bool returnValue = true;

            ServiceResponse<PillColorResponse> response = await medicineCabinetSvc.GetPillColorCriteria(CTS.Token);
            response.OnSuccess(data =>
            {
                pillColorList = new List<PillColor>();
                // If the response has no data or no color list, a one-item default list is used,
                // so the picker is not given null.
                pillColorList = response.Data?.colors ?? new List<PillColor>() { new PillColor("35", "white") };
                returnValue = true;
            })
            .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Activity))
            .OnError(ex =>
            {
                returnValue = false;
            });

            return returnValue;
        }

        /// <summary>
        /// Follows the same pattern as GetPillColorData, but for shapes: only the error handler
        /// makes the result false.
        /// </summary>
        private async Task<bool> GetPillShapeData()
        {
            bool returnValue = true;

            ServiceResponse<PillShapeResponse> response = await medicineCabinetSvc.GetPillShapeCriteria(CTS.Token);
            response.OnSuccess(data =>
            {
                pillShapeList = new List<PillShape>();
                // Falls back to a two-item default shape list when the response has no shapes.
                pillShapeList = response.Data?.shapes ?? new List<PillShape>() { new PillShape("25", "round"), new PillShape("23", "rectangular"), };
                returnValue = true;
            })
            .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Activity))
            .OnError(ex =>
            {
                returnValue = false;
            });

            return returnValue;

        }

        #endregion


        #region Messages



        /// <summary>
        /// The toolbar Home button hides the keyboard and then goes back, which in
        /// PillIdentifierActivity finishes the activity.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                AndroidCommonUtils.HideKeyboard(this.Activity);
                Activity.OnBackPressed();
            }

            return base.OnOptionsItemSelected(item);
        }

		/// <summary>
		/// Builds the alert through AlertUtils and keeps it in Dialog_Alert, so DismissAlert and
		/// OnDestroy can close it later.
		/// </summary>
		public void ShowAlert(Activity activity, string title, string message,
								string positiveButtonText, Action positiveButtonClicked,
										string negativeButtonText, Action negativeButtonClicked)
		{
			var builder = AlertUtils.BuildAlert(activity, title, message,
												positiveButtonText, positiveButtonClicked,
												negativeButtonText, negativeButtonClicked);

			Dialog_Alert = builder.Create();
			Dialog_Alert.Show();
		}

		/// <summary>
		/// Serves as the OK action of the load-failure alert: it closes the alert and leaves the
		/// screen.
		/// </summary>
		private void DismissAlertAndGoBack()
		{
			DismissAlert();
			Activity.Finish();
		}

		private void DismissAlert()
		{
			if (Dialog_Alert != null && Dialog_Alert.IsShowing == true)
			{
				Dialog_Alert.Dismiss();
			}
		}

		private void DismissDialog()
		{
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing == true)
            {
                loadingIndicatorDialog.Dismiss();
            }
		}

		/// <summary>
		/// Closes the loading dialog and any alert still showing before the fragment goes away,
		/// then clears both references.
		/// </summary>
		public override void OnDestroy()
		{
			DismissDialog();
            loadingIndicatorDialog = null;
			DismissAlert();
			Dialog_Alert = null;
			base.OnDestroy();
		}
		#endregion
	}
}
