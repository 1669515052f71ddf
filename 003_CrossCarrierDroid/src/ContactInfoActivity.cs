/*
 * Hosts the contact information screen. On creation it turns on the up button in the action bar
 * and swaps ContactInfoFragment into the root layout.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;
using CrossCarrier;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
	[Activity(Label = "Contact Information", ParentActivity = typeof(ContactInfoActivity))]
	public class ContactInfoActivity : BaseActivityActionBarActivity
	{
        protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);

			ReplaceFragment(new ContactInfoFragment());
		}

		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
		{
			// Replace removes whatever fragment sits in layout_root, and Commit schedules the
			// change rather than running it at once.
			SupportFragmentManager.BeginTransaction().Replace(Resource.Id.layout_root, fragment).Commit();
		}
	}
}
