using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;

namespace CrossCarrier.Droid.IHR
{
    /// <summary>
    /// HealthRecordInformationActivity's screen: the member's health record events (date, event, category) from IHRService.
    /// Its filter menu opens IHRFilterActivity with one key per category; the activity hands the result back here.
    /// </summary>
    public class TimelineFragment : Fragment
    {
        const int FILTER_REQUEST = 1;
        List<HealthRecord> healthRecords = new List<HealthRecord>();
        Dictionary<string, bool> categoryFilter = new Dictionary<string, bool>();
        LinearLayout timelineContainer;
        TextView emptyTextView;

        public static TimelineFragment NewInstance()
        {
            return new TimelineFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetHasOptionsMenu(true);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Health_Record"));
            var view = inflater.Inflate(Resource.Layout.ihr_timeline, container, false);
            timelineContainer = view.FindViewById<LinearLayout>(Resource.Id.ihr_timeline_container);
            emptyTextView = view.FindViewById<TextView>(Resource.Id.ihr_timeline_empty_text_view);
            LoadHealthRecords();
            return view;
        }

        async void LoadHealthRecords()
        {
            try
            {
                var response = await App.Resolve<IHRService>().GetHealthInfoRecord(new CancellationToken(), true);
                if (Activity == null)
                    return;
                healthRecords = APIUtilities.BuildSortedList(response?.Data ?? new List<HealthRecord>());
                foreach (var record in healthRecords)
                {
                    if (record.Category != null && !categoryFilter.ContainsKey(record.Category))
                        categoryFilter.Add(record.Category, true);
                }
                ShowHealthRecords();
            }
            catch (Exception)
            {
                if (Activity != null)
                    ShowHealthRecords();
            }
        }

        void ShowHealthRecords()
        {
            timelineContainer.RemoveAllViews();
            var shown = healthRecords.Where(r => r.Category == null || categoryFilter[r.Category]).ToList();
            foreach (var record in shown)
            {
                var row = LayoutInflater.From(Activity).Inflate(Resource.Layout.ihr_timeline_item, timelineContainer, false);
                DateTime date;
                row.FindViewById<TextView>(Resource.Id.ihr_timeline_date_text_view).Text = DateTime.TryParse(record.Date, out date) ? String.Format("{0:MMM dd, yyyy}", date) : record.Date;
                row.FindViewById<TextView>(Resource.Id.ihr_timeline_event_text_view).Text = record.eventName;
                row.FindViewById<TextView>(Resource.Id.ihr_timeline_category_text_view).Text = record.Category;
                timelineContainer.AddView(row);
            }
            emptyTextView.Visibility = shown.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.ihr_timeline_menu, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.ihr_timeline_filter_item)
            {
                var args = new Bundle();
                args.PutStringArray("filterKeys", categoryFilter.Keys.ToArray());
                args.PutBooleanArray("filterValues", categoryFilter.Values.ToArray());
                var intent = new Intent(Activity, typeof(IHRFilterActivity));
                intent.PutExtra("args", args);
                Activity.StartActivityForResult(intent, FILTER_REQUEST);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == FILTER_REQUEST && resultCode == Result.Ok)
            {
                var result = data.GetBundleExtra("result");
                var keys = result.GetStringArray("filterKeys");
                var values = result.GetBooleanArray("filterValues");
                for (int i = 0; i < keys.Length; i++)
                {
                    categoryFilter[keys[i]] = values[i];
                }
                ShowHealthRecords();
            }
        }
    }
}
