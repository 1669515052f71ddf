/*
 * Shows an account-balances screen and builds the Intent that opens a detail screen for one
 * flexible spending or health reimbursement account. The list activity hosts
 * FinancialBalancesFragment. SetFSAData and SetHRAData record the chosen account, year and type,
 * then return an Intent. That Intent carries "year", "type" ("fsa" or "hra") and the account as
 * JSON under "dataObj". Starting it is left to the caller. The detail activity then hosts
 * FinancialBalancesDetailFragment.
 */
using Android.App;
using Android.Content.PM;
using CrossCarrier.Model;
using System.Collections.Generic;
using Newtonsoft.Json;
using Android.Content;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// SingleTop reuses an instance already on top of the stack rather than stacking another. Up
    /// navigation goes to MainActivity.
    /// </summary>
    [Activity(ParentActivity = typeof(MainActivity), LaunchMode = LaunchMode.SingleTop)]
    public class FinancialBalancesActivity : BaseActivityActionBarActivity
    {
        private string type = "fsa";
        private string year = "current";
        private FinancialAccount fsa;
        private FinancialAccount hra;
        private List<FinancialAccount> hsaList;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            fsa = null;
            hra = null;
            hsaList = null;
            // Replace swaps out whatever fragment is already in the container, so a recreated
            // activity still ends up with a single list fragment.
            ReplaceFragment(new FinancialBalancesFragment(), "FinancialBalancesFragment");
        }

        public void ReplaceFragment(Fragment fragment, string tag)
        {
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.container, fragment, tag);
            transaction.Commit();
        }

        /// <summary>
        /// The account is serialized to JSON because Intent extras hold strings, not model objects.
        /// The receiver must deserialize "dataObj" as a FinancialAccount.
        /// </summary>
        public Intent SetFSAData(FinancialAccount fsa, string year)
        {
            this.fsa = fsa;
            this.year = year;
            this.type = "fsa";
            Intent intent = new Intent(this, typeof(FinancialBalancesDetailActivity));
            intent.PutExtra("year", year);
            intent.PutExtra("type", "fsa");
            string json = JsonConvert.SerializeObject(fsa);
            intent.PutExtra("dataObj", json);
            return intent;
        }

        /// <summary>
        /// Same as SetFSAData except that the type is "hra" and the hra field is set.
        /// </summary>
        public Intent SetHRAData(FinancialAccount hra, string year)
        {
            this.hra = hra;
            this.year = year;
            this.type = "hra";
            Intent intent = new Intent(this, typeof(FinancialBalancesDetailActivity));
            intent.PutExtra("year", year);
            intent.PutExtra("type", "hra");
            string json = JsonConvert.SerializeObject(hra);
            intent.PutExtra("dataObj", json);
            return intent;
        }
    }


    /// <summary>
    /// Up navigation returns to the balances list.
    /// </summary>
    [Activity(ParentActivity = typeof(FinancialBalancesActivity), LaunchMode = LaunchMode.SingleTop)]
    public class FinancialBalancesDetailActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ReplaceFragment(new FinancialBalancesDetailFragment(), "FinancialBalancesDetailFragment");
        }

        public void ReplaceFragment(Fragment fragment, string tag)
        {
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.container, fragment, tag);
            transaction.Commit();
        }
    }
}
