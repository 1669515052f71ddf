/*
 * Lets the user add a new shipping address or edit an existing one, working on state owned by the
 * hosting MedicationDrawerActivity. OnCreateView caches the activity and looks up and labels every
 * widget. OnStart then reads activity.editShippingAddress: null means add mode, otherwise the
 * address fields are prefilled and Enter-key handlers are attached. The update button either
 * patches the matching entry in activity.shippingAddressList and posts it through
 * IMedicineCabinetService, or inserts a new Address at the head of that list with no service call.
 * Both paths make that address activity.selectedShippingAddress and pop the back stack. A
 * CancellationTokenSource lets OnDestroy cancel a pending post.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Localizations;
using CrossCarrier;
using System.Threading;
using System;
using Android.App;

namespace CrossCarrier.Droid
{
    public class AddEditShippingAddressFragment : Android.App.Fragment
    {
        /// <summary>
        /// Host activity, cast in OnCreateView. It owns the address list, the address being edited
        /// and the selected address, all of which this fragment reads and writes.
        /// </summary>
        private CrossCarrier.Droid.MedicationDrawerActivity activity;
        /// <summary>
        /// Address handed over by the host for editing; null means a new address is being added. It
        /// is re-read from the host on every OnStart.
        /// </summary>
        private Address editShippingAddress;

        private FontTextView nameTitleTextView;
        private FontTextView address1TitleTextView;
        private FontTextView address2TitleTextView;
        private FontTextView cityTitleTextView;
        private FontTextView stateTitleTextView;
        private FontTextView zipTitleTextView;

        private FontEditTextView nameEditText;
        private FontEditTextView address1EditText;
        private FontEditTextView address2EditText;
        private FontEditTextView cityEditText;
        private FontEditTextView stateEditText;
        private FontEditTextView zipEditText;

        private Button cancelButton;
        private Button updateButton;
        /// <summary>
        /// A new source is created for each edit-mode save so OnDestroy can cancel the pending
        /// post; it stays null until the first such save.
        /// </summary>
        private CancellationTokenSource CTS;

        /// <summary>
        /// Set true in OnStart when there is no address to edit. It decides whether fields are
        /// prefilled, which label the update button gets and which save path UpdateButton_Click
        /// takes. Nothing in this class sets it back to false.
        /// </summary>
        private bool isNewAddress;
         private ProgressBar loadingBar;
        /// <summary>
        /// Root of the inflated layout, dimmed while a save is in progress.
        /// </summary>
        private View mainView;

        private IMedicineCabinetService medicationCabinetSvc;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Lets this fragment contribute items to the options menu.
            SetHasOptionsMenu(true);
            // The service is used only by the edit path, to send the changed address.
            medicationCabinetSvc = CrossCarrier.App.Resolve<IMedicineCabinetService>();
        }

        public override void OnStart()
        {
            base.OnStart();

            // Relies on OnCreateView having already set activity, which the fragment lifecycle
            // runs before OnStart.
            editShippingAddress = activity.editShippingAddress;

            if (editShippingAddress == null)
            {
                isNewAddress = true;

                // The toolbar title is set only when the host derives from
                // BaseActivityActionBarActivity; any other host keeps its current title.
                if (this.Activity is BaseActivityActionBarActivity)
                {
                    (this.Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_AddNewAddress"));
                }
            }
            else {

                if (this.Activity is BaseActivityActionBarActivity)
                {
                    (this.Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_EditAddress"));
                }
            }

            // Runs on every OnStart, so in edit mode the stored values are written into the fields
            // again each time the fragment starts.
            initializeView();

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
           
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            View view = inflater.Inflate(Resource.Layout.AddEditShippingAddressFragment, container, false);
            activity = (MedicationDrawerActivity)Activity;
            mainView = view;
            // All widget references are resolved here, before OnStart needs them in
            // initializeView.
            setupUIReferences(view);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reports a screen view each time the fragment resumes, passing the same state name
            // both as the tracked state and to the dictionary helper.
            Com.Adobe.Mobile.Analytics.TrackState("health4me:prescriptions:medicine cabinet:checkout:edit billing address", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:checkout:edit billing address"));
        }

        private void initializeView()
        {
            if (isNewAddress == false)
            {
                nameEditText.Text = "              ";
                // Each field's handler consumes only the Enter key, after hiding the soft
                // keyboard. Every other key is left with Handled false, so normal typing goes
                // through.
                nameEditText.KeyPress += delegate(object IntentSender, View.KeyEventArgs e)
                {
                    e.Handled = false;
                    if (e.KeyCode == Keycode.Enter)
                    {
                        AndroidCommonUtils.HideKeyboard(Activity);
                        e.Handled = true;
                    }

                };

                address1EditText.Text = editShippingAddress.Address1;
                address1EditText.KeyPress += delegate(object IntentSender, View.KeyEventArgs e)
                {
                    e.Handled = false;
                    if (e.KeyCode == Keycode.Enter)
                    {
                        AndroidCommonUtils.HideKeyboard(Activity);
                        e.Handled = true;
                    }

                };


                // Address2 is optional: when it is null or empty the field is left untouched, so
                // its hint stays in view.
                if (editShippingAddress.Address2 != null && editShippingAddress.Address2.Length > 0)
                {
                    address2EditText.Text = editShippingAddress.Address2;
                }

                address2EditText.KeyPress += delegate(object IntentSender, View.KeyEventArgs e)
                {
                    e.Handled = false;
                    if (e.KeyCode == Keycode.Enter)
                    {
                        AndroidCommonUtils.HideKeyboard(Activity);
                        e.Handled = true;
                    }

                };



                cityEditText.Text = editShippingAddress.City;
                cityEditText.KeyPress += delegate(object IntentSender, View.KeyEventArgs e)
                {
                    e.Handled = false;
                    if (e.KeyCode == Keycode.Enter)
                    {
                        AndroidCommonUtils.HideKeyboard(Activity);
                        e.Handled = true;
                    }

                };

                stateEditText.Text = editShippingAddress.State;
                stateEditText.KeyPress += delegate(object IntentSender, View.KeyEventArgs e)
                {
                    e.Handled = false;
                    if (e.KeyCode == Keycode.Enter)
                    {
                        AndroidCommonUtils.HideKeyboard(Activity);
                        e.Handled = true;
                    }

                };

                zipEditText.Text = editShippingAddress.Zipcode;
                zipEditText.KeyPress += delegate(object IntentSender, View.KeyEventArgs e)
                {
                    e.Handled = false;
                    if (e.KeyCode == Keycode.Enter)
                    {
                        AndroidCommonUtils.HideKeyboard(Activity);
                        e.Handled = true;
                    }

                };

                // setupUIReferences already labelled this button Update. Edit mode keeps that
                // label, while add mode below replaces it with Save.
                updateButton.Text = Localization.SharedLocalization.GetString("Common_Update");


            }
            else
            {
                updateButton.Text = Localization.SharedLocalization.GetString("Common_Save");
            }


            // Removing each handler before adding it keeps exactly one subscription, even though
            // initializeView runs on every OnStart.
            cancelButton.Click -= CancelButton_Click;
            cancelButton.Click += CancelButton_Click;
            updateButton.Click -= UpdateButton_Click;
            updateButton.Click += UpdateButton_Click;
        }

        /// <summary>
        /// In edit mode it copies the field text into the list entry for editShippingAddress,
        /// selects that entry and awaits the service post. In add mode it builds a new Address,
        /// puts it first in the list and selects it. Both paths dim the form while working, then
        /// restore it and pop back to the previous fragment.
        /// </summary>
        async void UpdateButton_Click (object sender, EventArgs e)
        {
            uiNonAccessible();
            if(isNewAddress == false){
                // Reference equality matches the exact Address instance the host handed over, so
                // the list entry and editShippingAddress are one object and both see the new
                // values. If nothing matches, selectedShippingAddress keeps its earlier value, and
                // that earlier value is what gets posted.
                foreach (Address tempAdress in  activity.shippingAddressList) {

                    if(tempAdress == editShippingAddress){
                        tempAdress.Address1  = address1EditText.Text;
                        tempAdress.Address2  = address2EditText.Text;
                        tempAdress.City  = cityEditText.Text;
                        tempAdress.State  = stateEditText.Text;
                        tempAdress.Zipcode  = zipEditText.Text;
                        activity.selectedShippingAddress = tempAdress;
                    }

                }

                // Replacing the field means OnDestroy can only cancel the most recent request.
                CTS = new CancellationTokenSource();
                var response = await medicationCabinetSvc.PostShippingAddress(CTS.Token, activity.selectedShippingAddress);
                try
                {
                    // If OnDestroy cancelled while the post was pending, the response is ignored
                    // and no toast appears.
                    if (!CTS.IsCancellationRequested)
                    {
                         response.OnSuccess(data =>
                                {
                                    if (activity != null)
                                    {
                                        Toast.MakeText(activity, Localization.SharedLocalization.GetString("MedicineCabinet_ShippingInfoUpdated"), ToastLength.Long).Show();

                                    }
                                })
                            .OnInvalidSession(() =>
                                {
                                    // An expired session is passed to the app-wide handler instead
                                    // of showing the failure toast.
                                    MainApp.Me.HandleSessionExpired(activity);
                                })
                            .OnError(ex =>
                                {
                                    if (activity != null)
                                    {
                                        Toast.MakeText(activity, Localization.SharedLocalization.GetString("MedicineCabinet_ShippingInfoFailed"), ToastLength.Long).Show();
                                    }
                                });

                    }
                }
                catch (System.Exception)
                {

                }
            }
            else{
                // A new address stays local here. It is inserted at index 0 so it is listed first,
                // and it becomes the selection.
                Address newAdss = new Address();



                newAdss.Address1  = address1EditText.Text;
                newAdss.Address2  = address2EditText.Text;
                newAdss.City  = cityEditText.Text;
                newAdss.State  = stateEditText.Text;
                newAdss.Zipcode  = zipEditText.Text;


                activity.shippingAddressList.Insert(0,newAdss);
                activity.selectedShippingAddress = newAdss;
            }

            // Restores full opacity and hides the spinner before leaving. In edit mode this
            // happens only after the awaited post has returned.
            uiAccessible();

            // Returns to the previous entry on the host's fragment back stack.
            activity.FragmentManager.PopBackStack();


        }
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing back to the host and hands navigation to the activity's back
            // handling.
            activity.OnBackPressed();
        }

        /// <summary>
        /// Reverses uiNonAccessible: full opacity, and the spinner hidden.
        /// </summary>
        private void  uiAccessible()
        {
            mainView.Alpha = 1f;

            loadingBar.Visibility = ViewStates.Invisible;
        }

        private void uiNonAccessible()
        {
            // Dims the form to 30% opacity and shows the spinner while a save is in progress.
            mainView.Alpha = .3f;

            loadingBar.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Finds every widget in the inflated view and sets its localized label or hint. It must
        /// run before initializeView, which uses these references.
        /// </summary>
        private void setupUIReferences(View view)
        {
            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.loadingSpinner);


            cancelButton =  view.FindViewById<Button>(Resource.Id.cancelButton);
            cancelButton.Text = Localization.SharedLocalization.GetString("Common_Cancel");
            updateButton =  view.FindViewById<Button>(Resource.Id.updateButton);
            updateButton.Text = Localization.SharedLocalization.GetString("Common_Update");

            nameTitleTextView =  view.FindViewById<FontTextView>(Resource.Id.nameTitleTextView);
            nameTitleTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Name");

            address1TitleTextView =  view.FindViewById<FontTextView>(Resource.Id.address1TitleTextView);
            address1TitleTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Address1");

            address2TitleTextView =  view.FindViewById<FontTextView>(Resource.Id.address2TitleTextView);
            address2TitleTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Address2");

            cityTitleTextView =  view.FindViewById<FontTextView>(Resource.Id.cityTitleTextView);
            cityTitleTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_City");

            stateTitleTextView =  view.FindViewById<FontTextView>(Resource.Id.stateTitleTextView);
            stateTitleTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_State");

            zipTitleTextView =  view.FindViewById<FontTextView>(Resource.Id.zipTitleTextView);
            zipTitleTextView.Text = Localization.SharedLocalization.GetString("Common_ZipCode");

            nameEditText  =  view.FindViewById<FontEditTextView>(Resource.Id.nameEditText);
            nameEditText.Hint = Localization.SharedLocalization.GetString("MedicineCabinet_NameHint");

            address1EditText  =  view.FindViewById<FontEditTextView>(Resource.Id.address1EditText);
            address1EditText.Hint = Localization.SharedLocalization.GetString("MedicineCabinet_Address1Hint");

            address2EditText  =  view.FindViewById<FontEditTextView>(Resource.Id.address2EditText);
            address2EditText.Hint = Localization.SharedLocalization.GetString("MedicineCabinet_Address2Hint");

            cityEditText  =  view.FindViewById<FontEditTextView>(Resource.Id.cityEditText);
            cityEditText.Hint = Localization.SharedLocalization.GetString("MedicineCabinet_CityHint");

            stateEditText  =  view.FindViewById<FontEditTextView>(Resource.Id.stateEditText);
            stateEditText.Hint = Localization.SharedLocalization.GetString("MedicineCabinet_CityHint");

            zipEditText  =  view.FindViewById<FontEditTextView>(Resource.Id.zipEditText);
            zipEditText.Hint = Localization.SharedLocalization.GetString("MedicineCabinet_ZipCodeHint");
   
        }

        public override void OnDestroy()
        {
            // CTS is created only by an edit-mode save, so it may still be null here.
            if (CTS != null)
            {
                // Cancelling makes UpdateButton_Click skip its response handling once the pending
                // post returns.
                CTS.Cancel();
            }
            base.OnDestroy();
        }



    }
}
