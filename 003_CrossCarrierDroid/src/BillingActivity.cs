using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.BillingActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BillingActivity : BaseActivityActionBarActivity
    {

        /// <summary>
        /// Gets or sets the type of the billing.
        /// </summary>
        /// <value>The type of the billing.</value>
        public String billingType
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the selected payment method.
        /// </summary>
        /// <value>The selected payment method.</value>
        public CrossCarrier.RxPaymentMethod selectedPaymentMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the payment methods.
        /// </summary>
        /// <value>The payment methods.</value>
        public List<CrossCarrier.RxPaymentMethod> paymentMethods
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the shipping methods.
        /// </summary>
        /// <value>The shipping methods.</value>
        public CrossCarrier.Model.ShippingMethods shippingMethods
        {
            get;
            set;
        }

        public System.Collections.Generic.List<CrossCarrier.Model.Address> shippingAddressList;
        public System.Collections.Generic.List<CrossCarrier.Model.PrescriptionList> selectedPrescriptionList;

        public CrossCarrier.Model.Address selectedShippingAddress;
        public CrossCarrier.Model.Address editShippingAddress;

        /// <summary>
        /// Gets or sets the selected shipping method.
        /// </summary>
        /// <value>The selected shipping method.</value>
        public CrossCarrier.Model.ShippingMethod selectedShippingMethod
        {
            get;
            set;
        }
        /// <summary>
        ///Gets or Sets User shipping address 
        /// </summary>
        public Address userShippingAddress
        {

            get;
            set;
        }
        /// <summary>
        ///Gets or Sets users payment method
        /// </summary>
        public RxPaymentMethod paymentMethod
        {
            get;
            set;
        }
        /// <summary>
        ///Gets or Sets user shipping address list
        /// </summary>
        public RxShippingAddressList rxShippingAddresses
        {
            get;
            set;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.paymentMethods = new List<RxPaymentMethod>();
            this.selectedPaymentMethod = new RxPaymentMethod();
            this.shippingAddressList = new List<Address>();
            this.editShippingAddress = new Address();
            this.shippingMethods = new ShippingMethods();
            this.selectedShippingMethod = new ShippingMethod();
            this.billingType = this.Intent.GetStringExtra("BillingType");
            this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            ReplaceFragment(new BillingFragment(this));
        }

        /// <summary>
        /// Replaces the fragment.
        /// </summary>
        /// <param name="fragment">Fragment.</param>
        public void ReplaceFragment(Fragment fragment)
        {
            var transaction = this.FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragmentContainer, fragment);
            transaction.Commit();
        }
        public override void OnBackPressed()
        {
            Finish();
        }
    }
}
