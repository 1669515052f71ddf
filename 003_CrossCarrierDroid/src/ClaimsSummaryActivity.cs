/*
 * Hosts the claims list. Standard and global users get ClaimsFragment and C&S users get
 * ClaimsCSFragment, each tagged so it can be found later. If none of the three user types match,
 * the container stays empty.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using Fragment = Android.Support.V4.App.Fragment;
using Newtonsoft.Json;
using Android.Widget;
using System;
using CrossCarrier.Services;
using Android.Views;

namespace CrossCarrier.Droid
{
	[Activity(ParentActivity = typeof(MainActivity), LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
	public class ClaimsSummaryActivity : BaseActivityActionBarActivity
	{
		public List<Claim> claimsList { get; set; }
		public List<Member> memberList { get; set; }
		public Dictionary<string, List<Claim>> memberClaimsDictionary { get; set; }

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			if (Configuration.SharedConfiguration.IsStandardUser() || Configuration.SharedConfiguration.IsGlobalUser())
				AddFragment(new ClaimsFragment(), "ClaimsFragment");
			else if (Configuration.SharedConfiguration.IsCandSUser())
				AddFragment(new ClaimsCSFragment(), "ClaimsCSFragment");
		}

		public void AddFragment(Android.App.Fragment fragment, String tag)
		{
			FragmentTransaction transaction = FragmentManager.BeginTransaction();
			transaction.Replace(CrossCarrier.Droid.Resource.Id.fragmentContainer, fragment, tag);
			transaction.Commit();         
		}

		/// <summary>
		/// Only the fragment tagged ClaimsFragment receives activity results. When ClaimsCSFragment
		/// is shown, the lookup returns null and the result is dropped.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			FragmentManager.FindFragmentByTag("ClaimsFragment")?.OnActivityResult(requestCode, resultCode, data);
		}

		public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
		{
			// Up in the action bar returns to MainActivity, the declared parent, through NavUtils,
			// and then the base handler also sees the item.
			if (item.ItemId == Android.Resource.Id.Home)
			{
				Android.Support.V4.App.NavUtils.NavigateUpFromSameTask(this);
			}

			return base.OnOptionsItemSelected(item);
		}
	}
}
