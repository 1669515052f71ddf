/*
 * Hosts the claim submission screen. OnCreate enables the up arrow and places a
 * ClaimsSubmitNewFragment in fragmentcontainer, and the public list properties hold currencies,
 * countries, service types and members for code that reaches this activity.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using Java.IO;
using System.Collections.Generic;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// The ConfigurationChanges flags stop the activity from being recreated on rotation or
	/// keyboard changes, so OnCreate and its fragment are not rebuilt then.
	/// </summary>
	[Activity(Label = "Submit a Claim", ParentActivity = typeof(ClaimsSummaryActivity), LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = SoftInput.StateHidden, ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
	public class ClaimsSubmitNewActivity : BaseActivityActionBarActivity
	{
		public List<Currency> currencyList
		{
			get;
			set;
		}

		public List<Country> countryList
		{
			get;
			set;
		}

		public List<TypesOfService> typeofServiceList
		{
			get;
			set;
		}

		public List<Dependent> memberList
		{
			get;
			set;
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			SupportActionBar.SetDisplayShowHomeEnabled(true);

			ReplaceFragment(new ClaimsSubmitNewFragment());
		}

		/// <summary>
		/// Replace drops whatever fragment the container holds. No back stack entry is added, so
		/// Back leaves the activity, and Commit applies the change asynchronously.
		/// </summary>
		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
		{
			var fragmentTx = this.SupportFragmentManager.BeginTransaction();
			fragmentTx.Replace(Resource.Id.fragmentcontainer, fragment);
			fragmentTx.Commit();
		}
	}
}
