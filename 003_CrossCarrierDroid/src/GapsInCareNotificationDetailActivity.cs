/*
 * Shows the details of one care gap. It reads the gap as JSON from the "gapsInCareJson" intent
 * extra, deserializes it, and places a detail fragment holding it into the content frame.
 */
using System;
using Android.App;
using Android.OS;
using CrossCarrier.Model;
using Newtonsoft.Json;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
	[Android.App.Activity(Label = "Details", ParentActivity = typeof(MainActivity))]
	public class GapsInCareNotificationDetailActivity : BaseActivityActionBarActivity
	{

		GapsInCare item;
		string gapsInCareJson;
		string label = null;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			GapsInCareNotificationDetailFragment fragment = new GapsInCareNotificationDetailFragment();

			gapsInCareJson = Intent.GetStringExtra("gapsInCareJson");
			item = JsonConvert.DeserializeObject<GapsInCare>(gapsInCareJson, new JsonSerializerSettings
			{
				Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args) {}
			});

			// Gap must be set before the fragment is committed, because its OnCreateView reads it.
			fragment.Gap = item;

			ReplaceFragment(fragment);
		}

		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
		{
			this.SupportFragmentManager.BeginTransaction().Replace(CrossCarrier.Droid.Resource.Id.content_frame, fragment).Commit();
		}
	}
}
