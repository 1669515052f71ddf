/*
 * Hosts the drug cost estimate flow. It keeps the user's selections (drug, dosage, quantity,
 * frequency and package details) as public properties that its fragments can read and set across
 * screens. On create it hides the soft keyboard and shows the search fragment.
 */
using System;
using CrossCarrier.Model;
using Android.App;
using Android.OS;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity = typeof(MainActivity))]
    public class EstimateDrugCostActivity : BaseActivityActionBarActivity
    {
        public DrugEstimateDrug selectedDrug { get; set; }
        public DrugEstimateDrug selectedDrugWithDetails { get; set; }
        public bool isSelectedPill { get; set; }
        public DrugEstimateDosage selectedDrugDosage { get; set; }
        public int selectedDrugQuantity { get; set; }
        public int selectedDrugFrequency { get; set; }
        public int selectedDrugPackageSize { get; set; }
        public int selectedDrugPackageQuantity { get; set; }


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if(Window != null) Window.SetSoftInputMode(Android.Views.SoftInput.StateHidden);

            ReplaceFragment(new EstimateDrugCostSearchFragment(), "EstimateDrugCostSearch");
        }

        /// <summary>
        /// Uses the framework FragmentManager without a back stack, so each replace discards the
        /// previous fragment and Back leaves the activity.
        /// </summary>
        public void ReplaceFragment(Fragment fragment, string tag)
        {
            var trans = FragmentManager.BeginTransaction();
            trans.Replace(Resource.Id.fragmentContainer, fragment, tag);
            trans.Commit();
        }

    }
}
