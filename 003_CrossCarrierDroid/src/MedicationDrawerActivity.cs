/*
 * Hosts the medicine cabinet screens in one content frame, opening on the cabinet fragment and
 * swapping in framework fragments through ReplaceFragment and support-library fragments through
 * ReplaceFragment2 and ReplaceContactFragment. Shipping, payment and member-selection state is
 * exposed as public instance and static members. The static members outlive the activity instance,
 * so OnDestroy resets most of them. Back navigation drains the support back stack first, then the
 * framework stack, and finishes the activity when only the first framework entry is left.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using Java.IO;
using Org.Json;
using XamSvg;

namespace CrossCarrier.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]

    public class MedicationDrawerActivity : BaseActivityActionBarActivity
    {

        /// <summary>
        /// Holds the last transaction built by ReplaceFragment; ReplaceFragment2 declares a local
        /// of the same name, so it leaves this field unchanged.
        /// </summary>
        public Android.App.FragmentTransaction fragmentTx;

        public List<RxPaymentMethod> rxPaymentMethods { set; get; }
        public Address selectedShippingAddress;

        public ShippingMethods shippingMethods { set; get; }
        public ShippingMethod selectedShippingMethod { set; get; }
        public Address editShippingAddress;


        public List<Address> shippingAddressList;

        public bool refreshData { get; set; }

        /// <summary>
        /// Static members keep their values across activity instances until OnDestroy resets them;
        /// creditCardIndex, shippingAddressIndex and memeberselectedlist are not reset there.
        /// </summary>
        public static string selectedMember { get; set; }

        public List<PrescriptionList> selectedPrescriptionList;
        public static List<PrescriptionList> selectedItems { get; set; }

        public static List<FamilyMember> memberList;
        public static List<FamilyMember> memeberselectedlist;
        public static List<String> UpdatedMememberList;
        public static bool IsFromMedicineCabinetScreen { get; set; }


        public static int _MemberPostion { get; set; }
        public static bool _isOrderSummarysShown { get; set; }

        public static int creditCardIndex { get; set; }
        public static int shippingAddressIndex { get; set; }


        public RxShippingAddressList rxShippingAddresses { get; set; }

        #region Override Methods

        /// <summary>
        /// Every collection and selection object is created empty here, so members read after
        /// creation are non-null even before any data loads.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            refreshData = true;
            rxPaymentMethods = new List<RxPaymentMethod>();
            shippingAddressList = new List<Address>();
            selectedShippingAddress = new Address();
            editShippingAddress = new Address();
            shippingMethods = new ShippingMethods();
            selectedShippingMethod = new ShippingMethod();
            SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_Title"));
            // This first framework transaction is put on the back stack, which makes its entry
            // count 1; OnBackPressed relies on that count to know the cabinet is the bottom
            // screen.
            ReplaceFragment(new MedicineCabinetFragment());
            // The instructions activity opens over the cabinet only while the saved preference is
            // false, and the cabinet fragment is already in place beneath it.
            if (!SharedPreferencesUtil.getMedCabInstructionPreference(this))
            {
                StartActivity(new Intent(this, typeof(MedCabInstructionsActivity)));
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.SettingsMenu, menu);
            return true;
        }
        public void ReplaceFragment(Android.App.Fragment fragment)
        {
            fragmentTx = FragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.ContentFrame, fragment);
            // A null back-stack name means entries are popped only one at a time.
            fragmentTx.AddToBackStack(null);
            fragmentTx.Commit();

        }
        public void ReplaceFragment2(Android.Support.V4.App.Fragment fragment, string tag)
        {
            var fragmentTx = SupportFragmentManager.BeginTransaction();
            // The tag lets fragments be found again by name, as OnRequestPermissionsResult does
            // for "BarcodeScannerFragment".
            fragmentTx.Replace(Resource.Id.ContentFrame, fragment, tag);
            fragmentTx.AddToBackStack(null);
            fragmentTx.Commit();

        }

        public void ReplaceContactFragment(Android.Support.V4.App.Fragment fragment)
        {
            // Nothing is added to the back stack here, so Back cannot return to the fragment this
            // one replaces through the support stack.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.ContentFrame, fragment).Commit();


        }


        public override void OnBackPressed()
        {
            // Support fragments sit over framework ones in the same frame, so they are popped
            // first. For example, with the cabinet (framework count 1) and a scanner added by
            // ReplaceFragment2 (support count 1), the first Back removes the scanner and the
            // second finishes the activity.
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                SupportFragmentManager.PopBackStack();
            }
            else if (FragmentManager.BackStackEntryCount == 1)
            {
                // The selection is cleared only when memberList is also non-null.
                if (memberList != null && selectedItems != null)
                {
                    selectedItems.Clear();
                }
                Finish();
            }
            else
            {

                FragmentManager.PopBackStack();
            }
            
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Up goes through OnBackPressed, so it follows the same stack order; after break
                // it still falls through to the base handler.
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
                case Resource.Id.MedicineCabinetSettingsButton:
                    Intent intent = new Intent(this, typeof(SettingsActivity));
                    IsFromMedicineCabinetScreen = false;
                    StartActivity(intent);
                    return true;

            }
            return base.OnOptionsItemSelected(item);
        }


        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {

            // Permission results are passed on only to the fragment tagged
            // "BarcodeScannerFragment"; when that fragment is absent the result is ignored and the
            // base handler is never called.
            var fragmentByTag = SupportFragmentManager.FindFragmentByTag("BarcodeScannerFragment");
            if (fragmentByTag != null)
            {
                fragmentByTag.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // memberList and selectedItems are cleared but keep their list objects, while
            // UpdatedMememberList is cleared and then set to null.
            IsFromMedicineCabinetScreen = false;

            if (memberList != null)
                memberList.Clear();
            if (selectedItems != null)
                selectedItems.Clear();
            _MemberPostion = 0;
            _isOrderSummarysShown = false;
            selectedMember = null;
            if (UpdatedMememberList != null)
                UpdatedMememberList.Clear();
            UpdatedMememberList = null;
        }
        #endregion


    }
}
