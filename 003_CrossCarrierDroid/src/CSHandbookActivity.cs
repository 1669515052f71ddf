/*
 * Hosts the handbook screen. On first creation it adds a CSHandbookFragment into the mainContent
 * container; after recreation the fragment manager restores that fragment, so a second copy is
 * never added.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    [Activity(Label = "CSHandbookActivity", ParentActivity = typeof(MainActivity))]
    public class CSHandbookActivity : BaseActivityActionBarActivity
    {
        private LinearLayout handbookContainer;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState == null)
            {
                CSHandbookFragment frag = new CSHandbookFragment();
                FragmentManager.BeginTransaction().Add(Resource.Id.mainContent, frag).Commit();
            }
        }
    }
}
