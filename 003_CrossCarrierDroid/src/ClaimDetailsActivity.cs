/*
 * Opens the detail screen for one claim, picking a fragment from the user type in the shared
 * configuration and from the launching intent's extras. The three user-type checks are separate
 * ifs, and each one replaces the same container, so if more than one matched, the last commit
 * would win. Activity results go by tag to the dental or general detail fragment only.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using CrossCarrier.Model;
using Fragment = Android.Support.V4.App.Fragment;

namespace CrossCarrier.Droid
{
	[Activity(ParentActivity = typeof(ClaimsSummaryActivity), LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
	public class ClaimDetailsActivity : BaseActivityActionBarActivity
	{
		bool isRxClaim;
		bool isFromReimbursement;
		string UHGCID;
		string DepSeqNo;
		string claimKey;
		string claimType;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsStandardUser())
			{
				Intent intent = Intent;
                isRxClaim = intent.GetBooleanExtra("isRxClaim", false);
                claimType = intent.GetStringExtra("claimType");

                // The Rx flag takes precedence over claimType, the dental match ignores case
                // through ToLower, and every other claim type falls through to the general detail
                // fragment.
                if (isRxClaim)
                    ReplaceFragment(new PharmacyClaimDetailFragment(), "PharmacyClaimDetailFragment");
                else if(claimType.ToLower() == "dental")
                    ReplaceFragment(new DentalClaimsDetailFragment(), "DentalClaimsDetailFragment");
                else
                    ReplaceFragment(new ClaimsDetailFragment(), "ClaimsDetailFragment");
            }
			
			if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsGlobalUser())
			{
				isFromReimbursement = Intent.GetBooleanExtra("isFromReimbursement", false);
				Claim claim = null;
				// If the clickedClaim extra is missing or is not valid JSON for a Claim, the
				// exception is swallowed and the global fragment receives a null Claim.
				try {
					claim = Newtonsoft.Json.JsonConvert.DeserializeObject<Claim>(Intent.GetStringExtra("clickedClaim"));
				} catch (System.Exception) {
                }

				UHGCID = Intent.GetStringExtra("uhgcid");
				DepSeqNo = Intent.GetStringExtra("depSeqNo");
				ClaimsDetailGlobalFragment globalFragment = new ClaimsDetailGlobalFragment();
				globalFragment.IsFromReimbursement = isFromReimbursement;
				globalFragment.UHGCID = UHGCID;
				globalFragment.DepSeqNo = DepSeqNo;
				globalFragment.ClaimKey = Intent.GetStringExtra("claimKey");
				globalFragment.Claim = claim;
				ReplaceFragment(globalFragment, "ClaimsDetailGlobalFragment");
			}

			if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsCandSUser())
			{
				ClaimsDetailCSFragment fragment = new ClaimsDetailCSFragment();
				claimKey = Intent.GetStringExtra("claimKey");
				fragment.ClaimKey = claimKey;
				ReplaceFragment(fragment, "ClaimsDetailCSFragment");
			}
		}

		public void ReplaceFragment(Android.App.Fragment fragment, string tag)
		{
			FragmentTransaction transaction = FragmentManager.BeginTransaction();
			transaction.Replace(Resource.Id.fragmentContainer, fragment,tag);
			transaction.Commit();
		}

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			// A null claimType goes to the general branch through ?., and when no fragment has the
			// looked-up tag (for example a pharmacy or global detail), the result is dropped.
			if (claimType?.ToLower() == "dental")
                FragmentManager.FindFragmentByTag("DentalClaimsDetailFragment")?.OnActivityResult(requestCode, resultCode, data);
            else
                FragmentManager.FindFragmentByTag("ClaimsDetailFragment")?.OnActivityResult(requestCode, resultCode, data);
		}
	}
}
