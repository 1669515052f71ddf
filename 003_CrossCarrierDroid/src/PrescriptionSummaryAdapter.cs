/*
 * Shows a list of prescriptions as rows that each have a name and a checkbox, and keeps the
 * checked ones in a static selectedItems list that all instances and holders share. Each adapter
 * constructor replaces that list with an empty one, which clears any earlier selection.
 * OnBindViewHolder stores the row position in the checkbox tag and refreshes the holder's list
 * reference. The holder's click handlers read that tag and reference to add or remove the
 * prescription, then show or hide the fragment's checkout button with a count. Tapping elsewhere
 * on the row opens a detail fragment for that prescription through the activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using Java.Lang;
using Xamarin.Controls;
using XamSvg;

namespace CrossCarrier.Droid
{
    [Activity(Label = "PrescriptionSummaryAdapter")]
    public class PrescriptionSummaryAdapter : RecyclerView.Adapter
    {
        private List<PrescriptionList> prescList;
        private string memberName;
        private MedicationDrawerActivity activity;
        /// <summary>
        /// Static, so the checkbox handlers inside the nested holder can reach it without an
        /// adapter reference; a second adapter instance would share and reset it.
        /// </summary>
        public static List<PrescriptionList> selectedItems
        {
            get;
            set;
        }

        public PrescriptionSummaryAdapter(List<PrescriptionList> prescriptions, MedicationDrawerActivity activity)
        {
            this.activity = activity;
            prescList = prescriptions;
            // Starting empty means nothing is checked when a new adapter is bound.
            selectedItems = new List<PrescriptionList>();
        }

        public override int ItemCount
        {
            get
            {
                return prescList.Count;
            }
        }

        public class SelectedPrescription
        {
            private int position;
        }

        /// <summary>
        /// Only the data list is swapped and every row redrawn; selectedItems is left as it was, so
        /// selections made earlier remain counted.
        /// </summary>
        public void updateClaimList(List<PrescriptionList> claimList)
        {
            prescList = claimList;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            PrescriptionList presc = prescList[position];
            ClaimViewHolder vh = holder as ClaimViewHolder;

            if (presc.prescriptionName != null)
                vh.medicineNameValue.Text =   presc.prescriptionName.ToString();

            // The checkbox's own id is the tag key, and checkButtonClicked reads the same key
            // back; because a recycled row is rebound, the tag always holds the position of its
            // latest bind.
            vh.medicineSelected.SetTag(vh.medicineSelected.Id, position);
            // Re-pointing the holder at the current list each bind keeps its click handlers
            // indexing the list set by updateClaimList rather than the one from creation time.
            vh.prescList = prescList;
            // Checked state is recomputed from selectedItems on every bind so a recycled row does
            // not keep the tick of the item it showed before; the match uses List.Contains, so it
            // follows PrescriptionList's Equals.
            vh.medicineSelected.Checked = selectedItems != null && selectedItems.Contains(presc);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView =
           LayoutInflater.From(parent.Context).
           Inflate(Resource.Layout.PrescriptionListItemView, parent, false);

            ClaimViewHolder vh = new ClaimViewHolder(itemView);
            // The holder needs the activity to swap fragments when its row is tapped.
            vh.prescActivity = activity;

            if (vh.prescList == null)
            {
                vh.prescList = prescList;
            }
            return vh;
        }

        public class ClaimViewHolder : RecyclerView.ViewHolder
        {
            public TextView medicineNameValue { get; private set; }
            public TextView medicineTypeValue { get; private set; }
            public CheckBox medicineSelected { get; private set; }
            public MedicationDrawerActivity prescActivity { get; set; }
            public List<PrescriptionList> prescList { get; set; }

            public LinearLayout lnrLayout { get; private set; }

            /// <summary>
            /// Handlers are subscribed once per holder and stay attached across rebinds, so they
            /// must read the position at click time rather than capture it here.
            /// </summary>
            public ClaimViewHolder(View itemView) : base(itemView)
            {
                lnrLayout = itemView.FindViewById<LinearLayout>(Resource.Id.lnr_layout);
                medicineNameValue = itemView.FindViewById<TextView>(Resource.Id.medName);
                medicineSelected = itemView.FindViewById<CheckBox>(Resource.Id.medChecked);
                itemView.Click += (sender, e) => listItemClicked(sender, e);
                medicineSelected.Click += (sender, e) => checkButtonClicked(sender);
            }

            public void checkButtonClicked(object sender)
            {
                // Android toggles a CheckBox before raising Click, so Checked below is already the
                // new state.
                int position = (int)((CheckBox)sender).GetTag(((CheckBox)sender).Id);

                if (selectedItems == null)
                    selectedItems = new List<PrescriptionList>();

                if (((CheckBox)sender).Checked)
                {
                    selectedItems.Add(prescList[position]);
                }
                else
                {
                    selectedItems.Remove(prescList[position]);
                }

                // For example, three checked prescriptions set the button text to "Checkout (3)";
                // unchecking the last one hides the button entirely.
                if (selectedItems.Count > 0)
                {
                    MedicationDrawerFragment.checkoutButton.Visibility = ViewStates.Visible;
                    MedicationDrawerFragment.checkoutButton.Text = "Checkout (" + selectedItems.Count.ToString() + ")";
                }
                else
                {
                    MedicationDrawerFragment.checkoutButton.Visibility = ViewStates.Gone;
                }
            }

            public void listItemClicked(object sender, EventArgs e)
            {
                MedicationDetailFragment medicationDetailFragment = new MedicationDetailFragment();
                // AdapterPosition is the holder's current position in the adapter, read at tap
                // time instead of from the checkbox tag.
                medicationDetailFragment.selPrescription = prescList[AdapterPosition];
                prescActivity.ReplaceFragment(medicationDetailFragment);
            }
        }
    }
}
