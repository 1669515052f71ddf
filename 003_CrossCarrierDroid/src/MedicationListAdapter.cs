/*
 * Binds the medicine cabinet list to a RecyclerView. Each row's status code chooses its label, its
 * action button text and its background: "R", "N" and "T" show an action button, while "O" and
 * every other value hide it. The action button adds the item to, or removes it from, the static
 * MedicationDrawerActivity.selectedItems list. It then updates the count on the static
 * MedicineCabinetFragment.checkoutButton. The action is refused when DataHolder reports a due
 * balance other than "0", and the parent fragment shows its balance dialog instead. Row positions
 * are stored as view tags keyed by each button's own Id and read back in the click handlers. The
 * View button opens a detail fragment for its row.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using CrossCarrier.Localizations;
using CrossCarrier.Model;

using Com.Adobe.Mobile;
using ADB = Com.Adobe.Mobile;
using Java.Lang;
using CrossCarrier.DataHolder;
using CrossCarrier.Shared;
using Newtonsoft.Json;
using XamSvg;

namespace CrossCarrier.Droid
{
    class MedicationListAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// The same List instance is handed to every view holder, so View clicks and checkout
        /// clicks index into the list this adapter binds.
        /// </summary>
        List<PrescriptionList> medicationList;
        MedicationDrawerActivity prescActivity;
        Context mContext;
        MedicineCabinetFragment _parentFragment;

        #region MedicationListAdapter

        /// <summary>
        /// MedicationListAdapter initialization method
        /// </summary>
        /// <param name="context"></param> context tells to where put the  custom listview 
        /// <param name="activity"></param> current activity 
        /// <param name="data"></param> List coming up from backend
        public MedicationListAdapter(Android.Content.Context context, Activity activity, List<PrescriptionList> data, MedicineCabinetFragment fragment)
        {
            // Throws InvalidCastException unless the activity is a MedicationDrawerActivity. The
            // context argument is not kept.
            prescActivity = (MedicationDrawerActivity)activity;
            medicationList = data;
            _parentFragment= fragment;
        }

        public override int ItemCount
        {
            get { return medicationList.Count; }
        }
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Replace the contents of a view

            MedicationListViewHolder viewHolder = holder as MedicationListViewHolder;

            // Throws NullReferenceException when prescriptionName is null.
            viewHolder.medicineNameValue.Text = medicationList[position].prescriptionName.ToString();

            // Status "R" is the refill case, with a description and a Refill action button.
            if ((medicationList[position]).status == "R")
            {
                viewHolder.medicineTypeDescprition.Text = Localization.SharedLocalization.GetString("MedicineCabinet_ReadyToRefill");
                viewHolder.medicineCheckoutBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Refill");

                SvgBitmapDrawable drawable = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.refill_bg, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.FitInside);
                viewHolder.lnrListItem.Background = drawable;

                viewHolder.medicineCheckoutBtn.Visibility = ViewStates.Visible;
                viewHolder.medicineTypeDescprition.Visibility = ViewStates.Visible;

                // The Click handler is attached only on the first bind of a holder. Its status
                // flags are therefore fixed by whichever status that first row had.
                // CheckoutOutButtonClicked recomputes the flags from the clicked item, so a
                // recycled holder still acts on its current row's status.
                if(!viewHolder.medicineCheckoutBtn.HasOnClickListeners)
                viewHolder.medicineCheckoutBtn.Click += (sender, e) => { CheckoutOutButtonClicked(sender, e, medicationList, prescActivity, true, false, false); };

                // Contains uses PrescriptionList's default equality. An item already in the cart
                // is shown with the Remove label, and CheckoutOutButtonClicked compares the button
                // text against that label.
                if (MedicationDrawerActivity.selectedItems != null && MedicationDrawerActivity.selectedItems.Contains(medicationList[position]))
                {
                    viewHolder.medicineCheckoutBtn.Text = Localization.SharedLocalization.GetString("Common_Remove");
                    SetRemovefromCartDrawable(viewHolder.medicineCheckoutBtn, prescActivity);
                }
                else
                {
                    viewHolder.medicineCheckoutBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Refill");
                    SetCheckoutButtonDrawable(viewHolder.medicineCheckoutBtn, prescActivity);
                }

            }
            else if ((medicationList[position]).status == "N")
            {
                viewHolder.medicineTypeDescprition.Text = Localization.SharedLocalization.GetString("MedicineCabinet_ReadyToRenew");
                viewHolder.medicineCheckoutBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Renew");
                viewHolder.medicineCheckoutBtn.Visibility = ViewStates.Visible;

                SvgBitmapDrawable drawable = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.refill_bg, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.FitInside);
                viewHolder.lnrListItem.Background = drawable;

                viewHolder.medicineTypeDescprition.Visibility = ViewStates.Visible;

                if(!viewHolder.medicineCheckoutBtn.HasOnClickListeners)
                viewHolder.medicineCheckoutBtn.Click += (sender, e) => { CheckoutOutButtonClicked(sender, e, medicationList, prescActivity, false, true, false); };

                if (MedicationDrawerActivity.selectedItems != null && MedicationDrawerActivity.selectedItems.Contains(medicationList[position]))
                {
                    viewHolder.medicineCheckoutBtn.Text = Localization.SharedLocalization.GetString("Common_Remove");
                    SetRemovefromCartDrawable(viewHolder.medicineCheckoutBtn, prescActivity);
                }
                else
                {
                    viewHolder.medicineCheckoutBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Renew");
                    SetCheckoutButtonDrawable(viewHolder.medicineCheckoutBtn, prescActivity);
                }
            }
            else if ((medicationList[position]).status == "T")
            {
                viewHolder.medicineCheckoutBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Enroll");
                viewHolder.medicineTypeDescprition.Text = Localization.SharedLocalization.GetString("MedicineCabinet_EnrollInHomeDelivery");

                SvgBitmapDrawable drawable = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.refill_bg, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.FitInside);
                viewHolder.lnrListItem.Background = drawable;

                viewHolder.medicineCheckoutBtn.Visibility = ViewStates.Visible;
                viewHolder.medicineTypeDescprition.Visibility = ViewStates.Visible;

                if(!viewHolder.medicineCheckoutBtn.HasOnClickListeners)
                viewHolder.medicineCheckoutBtn.Click += (sender, e) => { CheckoutOutButtonClicked(sender, e, medicationList, prescActivity, false, false, true); };

                if (MedicationDrawerActivity.selectedItems != null && MedicationDrawerActivity.selectedItems.Contains(medicationList[position]))
                {
                    viewHolder.medicineCheckoutBtn.Text = Localization.SharedLocalization.GetString("Common_Remove");
                    SetRemovefromCartDrawable(viewHolder.medicineCheckoutBtn, prescActivity);
                }
                else
                {
                    viewHolder.medicineCheckoutBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Enroll");
                    SetCheckoutButtonDrawable(viewHolder.medicineCheckoutBtn, prescActivity);
                }
            }
            else  // Other states, including null and O
            {
                // Invisible keeps the description's space in the layout, while Gone removes the
                // action button from it.
                viewHolder.medicineTypeDescprition.Visibility = ViewStates.Invisible;
                viewHolder.medicineCheckoutBtn.Visibility = ViewStates.Gone;

                SvgBitmapDrawable drawable;

                // "O" gets the same refill_bg background as the action rows. Every other status,
                // null included, gets eligible_bg.
                if (medicationList[position].status == "O")
                {
                    drawable = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.refill_bg, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.FitInside);
                }
                else
                {
                    drawable = SvgFactory.GetDrawable(prescActivity.Resources, Resource.Drawable.eligible_bg, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.FitInside);
                }

                    viewHolder.lnrListItem.Background = drawable;
            }
            // The View button is restyled on every bind, for every status.
            SetViewButtonDrawable(viewHolder.medicineDetailViewBtn, prescActivity); // Changes View button drawable

            // The tag key is the button's own Id, and both click handlers read the tag back with
            // that same key.
            viewHolder.medicineCheckoutBtn.SetTag(viewHolder.medicineCheckoutBtn.Id, position);

            viewHolder.medicineDetailViewBtn.SetTag(viewHolder.medicineDetailViewBtn.Id, position);

            // When the description is hidden, ", " stands in for it in the spoken text.
            string viewMedTypeDesc = "";
            if (viewHolder.medicineTypeDescprition.Visibility == ViewStates.Visible)
            {
                viewMedTypeDesc = viewHolder.medicineTypeDescprition.Text;
            }
            else
            {
                viewMedTypeDesc =  ", ";
            }

            // content description for viewHolder
            if (viewHolder.medicineCheckoutBtn.Visibility == ViewStates.Visible)
            {
                    // The accessibility text is built by joining, in order: the name, the
                    // description part, ", ", the View button text, and then the action button
                    // text. The literal "Button double tap to activate" follows each button's text
                    // directly.
                    viewHolder.lnrListItem.ContentDescription = viewHolder.medicineNameValue.Text + viewMedTypeDesc +", "+ viewHolder.medicineDetailViewBtn.Text + "Button double tap to activate, " + viewHolder.medicineCheckoutBtn.Text + "Button double tap to activate" ;
            }
            else
            {
                    viewHolder.lnrListItem.ContentDescription = viewHolder.medicineNameValue.Text + viewMedTypeDesc + ", " + viewHolder.medicineDetailViewBtn.Text + "Button double tap to activate, " ;
            }
        }

        /// <summary>
        /// This method provide a card view for group of items in medication list by creating a view
        /// </summary>
        /// <returns>The medication list item<see cref="View"/>.</returns>
        ///  <param name="parent">parent view group of the list item</param>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Create a new view
            return new MedicationListViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.MedicationListItem, parent, false),prescActivity,medicationList);
        }
        #endregion

        #region MedicationListViewHolder
        /// <summary>
        /// This class has a method with parameter(sender, e,activity,selectedItem) to tell onclick to the view button in medication list
        /// </summary>
        public class MedicationListViewHolder : RecyclerView.ViewHolder
        {
            /// <summary>
            /// Holds the row's views. The View button's handler is attached once, at construction,
            /// and reads its row position from the button tag set in OnBindViewHolder.
            /// </summary>
            public TextView medicineNameValue { get; set; }
            public TextView medicineTypeDescprition { get; set; }
            public LinearLayout lnrLayout { get; set; }
            public LinearLayout lnrListItem { get; set; }
            public PrescriptionList precs { get; set; }
            public Button medicineDetailViewBtn { get; set; }
            public Button medicineCheckoutBtn { get; set; }

            /// <summary>
            /// The selectedItem argument is the adapter's full medication list, not the cart.
            /// </summary>
            public MedicationListViewHolder(View itemView, MedicationDrawerActivity activity, List<PrescriptionList> selectedItem) : base(itemView)
            {
                medicineNameValue = itemView.FindViewById<TextView>(Resource.Id.MedicineNameValue);
                medicineTypeDescprition = itemView.FindViewById<TextView>(Resource.Id.MedicationTypeDescription);
                lnrLayout = (LinearLayout)itemView.FindViewById<LinearLayout>(Resource.Id.lnrLabelItems);
                medicineDetailViewBtn = itemView.FindViewById<Button>(Resource.Id.MedicationDetailViewButton);
                lnrListItem = (LinearLayout)itemView.FindViewById<LinearLayout>(Resource.Id.lnrListItem);
                medicineCheckoutBtn = (Button)itemView.FindViewById<Button>(Resource.Id.medicineCheckoutBtn);
                // The lambda captures the activity and the list at creation time, so every later
                // tap on this holder uses them.
                medicineDetailViewBtn.Click += (sender, e) => { ViewButtonClicked(sender, e, activity, selectedItem); };
                medicineDetailViewBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_View");

            }

            public void ViewButtonClicked(object sender, EventArgs e, MedicationDrawerActivity activity, List<PrescriptionList> selectedItem)
            {

                // Unboxes the position stored by OnBindViewHolder under the button's Id. A tap
                // before the first bind would find no tag.
                Java.Lang.Object tag = ((Button)sender).GetTag(((Button)sender).Id);
                var position = (int)tag;
                PrescriptionList item = selectedItem[position];

                MedicationDetailFragment medicationDetailFragment = new MedicationDetailFragment();
                medicationDetailFragment.selPrescription = item;
                // Shows the detail fragment for the tapped item through the activity's fragment
                // replacement.
                activity.ReplaceFragment(medicationDetailFragment);
            }
        }

        //To Identify  the  Checkout button  in  medication list.

        public void CheckoutOutButtonClicked(object sender, EventArgs e, List<PrescriptionList> selectedItem, MedicationDrawerActivity activity, bool isRefill, bool isRenew, bool isEnroll)
        {

            // Reads the row position the same way ViewButtonClicked does, from the tag keyed by
            // the button's Id.
            Java.Lang.Object tag = ((Button)sender).GetTag(((Button)sender).Id);
            var position = (int)tag;
            PrescriptionList item = selectedItem[position];
            // The flag arguments are overwritten here, so the values passed by the click lambda
            // never matter.
            isRefill = item.status == "R";
            isRenew = item.status == "N";
            isEnroll = item.status == "T";
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            // Any non-null balance other than the exact string "0" blocks the action, "0.00"
            // included. The cart and the button stay unchanged.
            if (holder.dueBalance != null && !holder.dueBalance.Equals("0"))
            {
                _parentFragment.showPreviousBalanceDialog();
                return;
            }


            // The analytics action is chosen from the button's current text, so a tap on a button
            // showing Remove sends no tracking call.
            if (((Button)sender).Text.Equals(Localization.SharedLocalization.GetString("MedicineCabinet_Renew")))
            { 
                ADB.Analytics.TrackAction("renew on medicine cabinet", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:medicine cabinet", "dordedex:health4m2:medicine cabinet", "renew")); ;
            }
            else if(((Button)sender).Text.Equals(Localization.SharedLocalization.GetString("MedicineCabinet_Refill")))
            {
                 ADB.Analytics.TrackAction("refill on medicine cabinet", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:medicine cabinet", "dordedex:health4m2:medicine cabinet", "refill")); ;
            }
            else if (((Button)sender).Text.Equals(Localization.SharedLocalization.GetString("MedicineCabinet_Enroll")))
            {
                ADB.Analytics.TrackAction("enroll on medicine cabinet", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:medicine cabinet", "dordedex:health4m2:medicine cabinet", "enroll")); ;
            }

            // The shared cart list is created on the first checkout tap if it does not yet exist.
            if (MedicationDrawerActivity.selectedItems == null)
            {

                MedicationDrawerActivity.selectedItems = new List<PrescriptionList>();

            }

            // A new item is added and its button switches to the Remove label and colors. The
            // label matters, because the removal branch below checks for it.
            if (!MedicationDrawerActivity.selectedItems.Contains(item))
            {
                ((Button)sender).Text = Localization.SharedLocalization.GetString("Common_Remove");
                SetRemovefromCartDrawable((Button)sender, activity);
                MedicationDrawerActivity.selectedItems.Add(item);
            }
            else
            {
                // An item already in the cart is removed only when its button shows Remove. With
                // any other text, the cart and the button are left as they are.
                if (((Button)sender).Text.Equals(Localization.SharedLocalization.GetString("Common_Remove")))
                {
                    MedicationDrawerActivity.selectedItems.Remove(item);
                    SetCheckoutButtonDrawable((Button)sender, activity);
                    // The label is restored from the item's status, and anything other than "R" or
                    // "N" falls back to Enroll.
                    if(isRefill)
                    {
                        ((Button)sender).Text = Localization.SharedLocalization.GetString("MedicineCabinet_Refill");
                    }
                    else if(isRenew)
                    {
                        ((Button)sender).Text = Localization.SharedLocalization.GetString("MedicineCabinet_Renew");
                    }
                    else
                    {
                        ((Button)sender).Text = Localization.SharedLocalization.GetString("MedicineCabinet_Enroll");
                    }
                }
            }

            // With two items in the cart, the button shows the localized checkout label followed
            // by " (2)". An empty cart hides the button.
            if (MedicationDrawerActivity.selectedItems.Count > 0)
            {
                MedicineCabinetFragment.checkoutButton.Visibility = ViewStates.Visible;
                MedicineCabinetFragment.checkoutButton.Text = Localization.SharedLocalization.GetString("Common_Checkout") + " (" + MedicationDrawerActivity.selectedItems.Count.ToString() + ")";
            }
            else
            {
                MedicineCabinetFragment.checkoutButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Builds the blue action-button background from three rectangles, passed in the order
        /// normal, disabled, pressed. The 3 and 2 dp values are converted to pixels for the given
        /// context.
        /// </summary>
        public void SetCheckoutButtonDrawable(Button button, Context context)
        {
            Drawable normalDrawable = DrawableUtils.GenerateSolidRectangleBackground((int)Android.Graphics.Color.ParseColor("#005dac"), (int)Android.Graphics.Color.ParseColor("#005dac"), DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            Drawable pressedDrawable = DrawableUtils.GenerateSolidRectangleBackground((int)Android.Graphics.Color.ParseColor("#669dcd"), (int)Android.Graphics.Color.ParseColor("#669dcd"), DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            Drawable disabled = DrawableUtils.GenerateSolidRectangleBackground((int)Android.Graphics.Color.ParseColor("#669dcd"), (int)Android.Graphics.Color.ParseColor("#669dcd"), DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            StateListDrawable selectorDrawable = DrawableUtils.GenerateSelectorFromDrawables(normalDrawable, disabled, pressedDrawable);
            button.Background = selectorDrawable;
        }

        /// <summary>
        /// Builds the View button's look: a white normal fill, light gray for pressed and disabled,
        /// and blue text.
        /// </summary>
        public void SetViewButtonDrawable(Button button, Context context)
        {
            Drawable normalDrawable = DrawableUtils.GenerateSolidRectangleBackground((int)Android.Graphics.Color.White, (int)Android.Graphics.Color.ParseColor("#005dac"), DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            Drawable pressedDrawable = DrawableUtils.GenerateSolidRectangleBackground((int)Android.Graphics.Color.LightGray, (int)Android.Graphics.Color.ParseColor("#669dcd"), DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            Drawable disabled = DrawableUtils.GenerateSolidRectangleBackground((int)Android.Graphics.Color.LightGray, (int)Android.Graphics.Color.ParseColor("#669dcd"), DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            StateListDrawable selectorDrawable = DrawableUtils.GenerateSelectorFromDrawables(normalDrawable, disabled, pressedDrawable);
            button.SetTextColor(Android.Graphics.Color.ParseColor("#005dac"));
            button.Background = selectorDrawable;
        }

        /// <summary>
        /// Builds the orange background used while an item is in the cart and its button reads
        /// Remove.
        /// </summary>
        public void SetRemovefromCartDrawable(Button button, Context context)
        {

            Drawable normalDrawable = DrawableUtils.GenerateSolidRectangleBackground((int)Android.Graphics.Color.ParseColor("#AF5612"), (int)Android.Graphics.Color.ParseColor("#AF5612"), DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            Drawable pressedDrawable = DrawableUtils.GenerateSolidRectangleBackground((int)Android.Graphics.Color.ParseColor("#f5c8a6"), (int)Android.Graphics.Color.ParseColor("#f5c8a6"), DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            Drawable disabled = DrawableUtils.GenerateSolidRectangleBackground((int)Android.Graphics.Color.ParseColor("#f5c8a6"), (int)Android.Graphics.Color.ParseColor("#f5c8a6"), DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            StateListDrawable selectorDrawable = DrawableUtils.GenerateSelectorFromDrawables(normalDrawable, disabled, pressedDrawable);
            button.Background = selectorDrawable;
        }

        #endregion
    }
}
