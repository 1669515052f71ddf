/*
 * Hosts the Instamed web view screen. It reads the requested view type and an optional JSON claim
 * from the launching intent, sets the title from that type, and puts a fragment carrying both into
 * the frame container. Back presses go to that fragment when one was created, so the fragment
 * decides whether to step back in the page or leave.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using System;
using CrossCarrier;
using CrossCarrier.Model;
using Android.Graphics;
using Android.Content;
using Newtonsoft.Json;
using Java.Lang;

namespace CrossCarrier.Droid
{
	[Activity(Label = "Instamed")]
	public class InstamedWebViewActivity : BaseActivityActionBarActivity
	{
		private Claim claim;
		InstamedWebViewFragmentNew fragment = null;
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// A missing extra defaults to the help view, which is the only type that keeps the
			// action bar visible.
			InstamedViewType viewType = (InstamedViewType)Intent.GetIntExtra("InstamedViewType", (int)InstamedViewType.InstamedViewTypeHelp);
			string claimObject = Intent.GetStringExtra("claim");
			if (!string.IsNullOrEmpty(claimObject))
			{
                // The claim stays null when the extra is absent or empty, and the fragment then
                // receives null.
                claim = JsonConvert.DeserializeObject<Claim>(claimObject, new JsonSerializerSettings
                {
                    Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                    {
                    }
                });
			}
			if (viewType != InstamedViewType.InstamedViewTypeHelp)
			{
				SupportActionBar.Hide();
			}
			this.SetTitle(GetTitle(viewType));
			// The fragment is created only when the layout has the frame container; otherwise
			// fragment stays null and back presses use the default behaviour.
			if (FindViewById(Resource.Id.frame_container) != null)
			{
                fragment = new InstamedWebViewFragmentNew();
				fragment.ViewType = viewType;
				fragment.claim = claim;
				this.SupportFragmentManager.BeginTransaction()
						.Replace(Resource.Id.frame_container, fragment)
						.Commit();

			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// The up arrow closes the screen; the base call still runs afterwards.
			if (item.ItemId == Android.Resource.Id.Home)
			{
				Finish();
			}
			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// Maps each view type to a title string resource, falling back to the generic title for
		/// any type not listed.
		/// </summary>
		public int GetTitle(InstamedViewType viewType)
		{
			if (viewType == InstamedViewType.InstamedViewTypeHelp)
			{
				return Resource.String.instamed_view_title_help;
			}
			else if (viewType == InstamedViewType.InstamedViewTypeHistory)
			{
				return Resource.String.instamed_view_title_history;
			}
			else if (viewType == InstamedViewType.InstamedViewTypeAccounts)
			{
				return Resource.String.instamed_view_title_accounts;
			}
			else if (viewType == InstamedViewType.InstamedViewTypePayClaim)
			{
				return Resource.String.instamed_view_title_payClaim;
			}
			return Resource.String.instamed_view_title;
		}

		public override void OnBackPressed()
		{
			if (fragment != null)
			{
				fragment.HardwareBackButtonPressed();
			}
			else
			{
				base.OnBackPressed();
			}
		}
	}
}
