/*
 * Binds a checkout list of prescriptions to a RecyclerView. Each row splits the prescription name
 * at its first space into a name and a dosage, and shows a price or a not-available label. Each
 * view holder keeps its row position in the Tag of its delete text and info button. Tapping the
 * delete text opens a Yes/No dialog, and Yes calls back into the adapter: the item is removed from
 * the shared list, reported to the change listener, and every row is rebound. OnCreateViewHolder
 * sets the holder's adapter and activity right after building it, and the click handlers depend on
 * both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using XamSvg;
using CrossCarrier.Model;
using CrossCarrier.Droid;
using ADB = Com.Adobe.Mobile;
using Java.Lang;
using Java.Util;

using static Android.Resource;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    [Activity(Label = "CheckoutMedicationsAdapter")]
    public class CheckoutMedicationsAdapter : RecyclerView.Adapter
    {

        /// <summary>
        /// Holds the caller's own List instance, so removals made here also change the caller's
        /// list.
        /// </summary>
        List<PrescriptionList> medicationsList;
        MedicationDrawerActivity medicationActivity;
        /// <summary>
        /// Receives each removed item after it has been taken out of the list.
        /// </summary>
        MedicationListChangeListener callback;

        public CheckoutMedicationsAdapter(MedicationDrawerActivity activity, List<PrescriptionList> medicationsList, MedicationListChangeListener callback)
        {
            this.medicationActivity = activity;
            this.medicationsList = medicationsList;
            this.callback = callback;

        }

        public override int ItemCount
        {
            get { return medicationsList.Count; }
        }

        /// <summary>
        /// Returns the medication at a given position
        /// </summary>
        /// <param name="position">Index of the PrescriptionList to return</param>
        public PrescriptionList ItemAt(int position)
        {
            // Throws ArgumentOutOfRangeException when position is outside 0..Count-1.
            return medicationsList[position];
        }
        /// <summary>
        ///  Remove the selected medication item from the list, update callback
        /// </summary>
        /// <param name="item"></param> PrescriptionList item to be removed
        public void removeMedication(PrescriptionList item)
        {
            // List.Remove deletes only the first element equal to item. If no element matches,
            // nothing is removed, but the callback and refresh below still run.
            medicationsList.Remove(item);
            callback.GetUpdatedMedicationList(item);
            // Rebinding every row also rewrites the position Tags, so later clicks use the indices
            // as they stand after the removal.
            this.NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Replace the contents of a view
            try
            {
                // Any exception thrown in this block is caught and discarded below, so a row that
                // fails to bind keeps whatever it showed before. A null prescriptionName or a
                // holder of another type would do this.
                if (position >= 0)
                {
                    PrescriptionList item = medicationsList[position];
                    CheckoutMedicationsViewHolder viewHolder = holder as CheckoutMedicationsViewHolder;

                    // show all dividers but the last one
                    if (position + 1 == medicationsList.Count)
                        viewHolder.dividerView.Visibility = ViewStates.Gone;
                    else
                        viewHolder.dividerView.Visibility = ViewStates.Visible;

                    //parsing part for item split
                    int splitPosition = item.prescriptionName.IndexOf(' ');
                    // For "Lisinopril 10 mg" the split is at index 10, giving the name
                    // "Lisinopril" and the dosage " 10 mg", with the leading space kept. A name
                    // without a space is shown whole, with an empty dosage.
                    string medicationName = splitPosition >= 0 ? item.prescriptionName.Remove(splitPosition) : item.prescriptionName;
                    string dosage = splitPosition >= 0 ? item.prescriptionName.Substring(splitPosition) : "";

                viewHolder.medicationNameTextView.Text = medicationName;
                viewHolder.dosageTextView.Text = dosage;
                    // RemoveButton_Click reads this boxed position back. It is rewritten on every
                    // bind, so recycled holders point at their current row.
                    viewHolder.iv_delete.Tag = position;
                viewHolder.infoButton.Tag = position;

                // for Cost info
                if (item.copay == "0.00"){

                        // The copay check is an exact string comparison. "0.00" shows the
                        // not-available label plus the info button, "" shows the label without the
                        // button, and anything else, even "0", is shown as "$" plus the value,
                        // e.g. "12.50" becomes "$12.50".
                        viewHolder.priceTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA");
                        viewHolder.infoButton.Visibility = ViewStates.Visible;
                    } else if (item.copay == ""){
                        viewHolder.priceTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA");
                        viewHolder.infoButton.Visibility = ViewStates.Gone;
                } else {
                        viewHolder.priceTextView.Text = "$" + item.copay;
                        viewHolder.infoButton.Visibility = ViewStates.Gone;
                    }
                        
                }
            }
            catch (System.Exception)
            {
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {            
            // attachToRoot is false because the RecyclerView attaches the row itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CheckoutMedicationsAdapter, parent, false);
            SvgBitmapDrawable delButton = SvgFactory.GetDrawable(itemView.Resources, Resource.Drawable.trash, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.FitInside);
            CheckoutMedicationsViewHolder viewHolder = new CheckoutMedicationsViewHolder(itemView);            
            // This replaces the null background the holder constructor set from trashImg, which
            // has not been assigned at that point.
            viewHolder.removeButton.Background = (Drawable)delButton; //Delete SVG icon set

            // A freshly built holder has no adapter yet, so this branch runs for every holder
            // created here.
            if (viewHolder.adapter == null)
            {
                viewHolder.adapter = this;
                viewHolder.activity = medicationActivity;
            }

            return viewHolder;
        }        

        /// <summary>
        /// Looks up the row's views once, when the holder is built. It handles the delete and info
        /// taps using the adapter and activity that OnCreateViewHolder assigns.
        /// </summary>
        public class CheckoutMedicationsViewHolder : RecyclerView.ViewHolder
        {
            public TextView medicationNameTextView { get; private set; }
            public TextView dosageTextView { get; private set; }
            public TextView priceTextView { get; private set; }
            public View dividerView { get; private set; }
            public ImageButton removeButton { get; private set; }
            public Button infoButton { get; private set; }
            public CheckoutMedicationsAdapter adapter { get; set; }
            public MedicationDrawerActivity activity { get; set; }
            public SvgBitmapDrawable trashImg { get; set; }
            public TextView iv_delete { get; private set; }
            public ImageView iv_add { get; private set; }
            public LinearLayout leftBackground { get; private set; }
            public LinearLayout rightBackground { get; private set; }
            public LinearLayout clipForeground { get; private set; }

            public CheckoutMedicationsViewHolder(View itemView) : base(itemView)
            {
                dividerView = itemView.FindViewById<View>(Resource.Id.ItemDivider);
                medicationNameTextView = itemView.FindViewById<TextView>(Resource.Id.MedicationNameText);
                dosageTextView = itemView.FindViewById<TextView>(Resource.Id.dosageTextView);
                priceTextView = itemView.FindViewById<TextView>(Resource.Id.tv_cost);
                removeButton = itemView.FindViewById<ImageButton>(Resource.Id.icoDelete);
                infoButton = itemView.FindViewById<Button>(Resource.Id.info_button);

                // The TextView iv_delete, not removeButton, is the view wired to the removal
                // dialog. It is hidden from accessibility services.
                iv_delete = (TextView)itemView.FindViewById(Resource.Id.iv_delete);
                ((View)iv_delete).ImportantForAccessibility=ImportantForAccessibility.No;
                iv_add = (ImageView)itemView.FindViewById(Resource.Id.iv_add);
                leftBackground = (LinearLayout)itemView.FindViewById(Resource.Id.foregroundView);
                rightBackground = (LinearLayout)itemView.FindViewById(Resource.Id.backgroundView);
                clipForeground = (LinearLayout)itemView.FindViewById(Resource.Id.clipForeground);
                removeButton.Background = trashImg; //trash svg
                
                // Handlers are attached once per holder, in the constructor, so rebinding a
                // recycled holder does not stack extra handlers.
                iv_delete.Click += RemoveButton_Click;
                infoButton.Click += InfoButton_Click;

            }

            private void RemoveButton_Click(object sender, EventArgs e)
            {
   
            // The position is read when the tap happens and captured by the Yes lambda. The dialog
            // then removes whatever item sits at that index when Yes is pressed.
            int position = (int)((View)sender).Tag;

                // activity serves as the dialog's context, so it must already have been set by
                // OnCreateViewHolder.
                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(activity);
                builder.SetMessage(Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_RemoveMedicine"));
                builder.SetPositiveButton(Localization.SharedLocalization.GetString("Common_Yes"), ((sender2, e2) => { removeMedicationYes(position); }));
                builder.SetNegativeButton(Localization.SharedLocalization.GetString("Common_No"), ((sender2, e2) => { dialogNoAction(); }));
                builder.Show();
            }

            private void InfoButton_Click(object sender, EventArgs e)
            {
                int position = (int)((View)sender).Tag;

                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(activity);
                builder.SetMessage(Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_NoPriceInfo"));
                builder.SetNeutralButton(Localization.SharedLocalization.GetString("Common_Okay"), ((sender2, e2) => { dialogNoAction(); }));
                builder.Show();

            }

            /// <summary>
            /// ItemAt throws if the list shrank below position while the dialog was open.
            /// </summary>
            private void removeMedicationYes(int position)
            {
                adapter.removeMedication(adapter.ItemAt(position));
            }

            /// <summary>
            /// Gives the No and Okay buttons a handler; closing the dialog is all these buttons do.
            /// </summary>
            private void dialogNoAction()
            {
                //Do nothing. This created to provide a no action function to alert dialog.
            }

        }
    }
}
