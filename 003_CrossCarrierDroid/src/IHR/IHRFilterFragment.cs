/*
 * Shows a list of named on/off filters and returns the user's choices to the calling activity.
 * OnCreate zips the string and boolean arrays from its arguments into key/value pairs for
 * IHRFilterAdapter. OnCreateView puts that adapter into a vertical RecyclerView and sets the
 * instructions and toolbar title from localized strings. The options menu's action view holds the
 * apply button. Clicking it copies the adapter's current pairs back into two parallel arrays,
 * stores them as the "result" extra of the activity's intent, and finishes with Result.Ok.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid.IHR
{
    public class IHRFilterFragment : Fragment, View.IOnClickListener
    {

        private IHRFilterAdapter filterAdapter;
        private RecyclerView.LayoutManager filterManager;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Arguments must contain both arrays, and values needs at least as many entries as
            // keys, because index i of one pairs with index i of the other.
            var keys = Arguments.GetStringArray("filterKeys");
            var values = Arguments.GetBooleanArray("filterValues");
            List<KeyValuePair<string, bool>> pairs = new List<KeyValuePair<string, bool>>();
            for (int i = 0; i < keys.Length; i++)
            {
                // A null key is dropped together with its value. For example, keys {"A", null,
                // "B"} with values {true, false, true} give the pairs A=true and B=true.
                if (keys[i] != null)
                {
                    pairs.Add(new KeyValuePair<string, bool>(keys[i], values[i]));

                }

            }
            filterAdapter = new IHRFilterAdapter(pairs);
            SetHasOptionsMenu(true);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.IHR_Filter, container, false);
            RecyclerView recyclerView = view.FindViewById<RecyclerView>(Resource.Id.filter_recyclerview);
            view.FindViewById<TextView>(Resource.Id.ihr_filter_instructions).Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("IHR_Filter_Instructions");
            // Takes the context from container, so container must be non-null when this view is
            // created.
            filterManager = new LinearLayoutManager(container.Context);
            recyclerView.SetLayoutManager(filterManager);
            recyclerView.SetAdapter(filterAdapter);

            if (this.Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Filter"));
            }

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            Analytics.TrackState("dordedex:health4me:health records:health records details:filter", AdobeAnalyticsHelper.CreateAnalyticDictionary(isUserLoggedIn: true, 
                pageName: "dordedex:health4me:health records:health records details:filter"));

        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_generic, menu);
            var menuItem = menu.FindItem(Resource.Id.menu_item_generic);
            // Clicks on the menu item's action view are delivered to OnClick below.
            menuItem.ActionView.SetOnClickListener(this);
            
        }

        public void OnClick(View v)
        {
            // Clicks from any other view id are ignored.
            if (v.Id == Resource.Id.button_filter_apply)
            {
                var activity = Activity;
                var intent = activity.Intent;
                var bundle = new Bundle();
                // Reads the adapter's current items, so the toggles the user made in the list are
                // what get returned.
                var pairs = filterAdapter.items;
                var keys = new string[pairs.Count];
                var values = new bool[pairs.Count];
                for (var i = 0; i < pairs.Count; i++)
                {
                    keys[i] = pairs[i].Key;
                    values[i] = pairs[i].Value;
                }
                bundle.PutStringArray("filterKeys", keys);
                bundle.PutBooleanArray("filterValues", values);
                // Written into the activity's own launching intent under the same key names the
                // arrays arrived with, then returned through SetResult.
                intent.PutExtra("result", bundle);
                activity.SetResult(Result.Ok, intent);
                activity.Finish();
            }

        }
    }
}
