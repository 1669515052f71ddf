/*
 * Hosts the message compose screen for one mailbox client: OnCreate looks up the client named by
 * the launching intent's "clientId" extra and places a MessageComposeFragment in the main
 * container. Fragments can later swap themselves in through SmReplaceFragment, which keeps them on
 * the back stack. Pressing the action bar's Up button asks for confirmation first, and leaving
 * hides the soft keyboard and returns to the declared parent, MainActivity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Views.InputMethods;
using Com.Synevan.Securemessaging.Component.Client;
using Com.Synevan.Securemessaging.UI.Activity;
using Com.Synevan.Securemessaging.UI.Domain;
using Com.Synevan.Securemessaging.UI.Fragments.Compose;
using Com.Synevan.Securemessaging.UI.Utilities;

namespace CrossCarrier.Droid
{
    [Activity(Label = "Compose Message", ParentActivity = typeof(MainActivity))]
    public class ContactUsComposeActivity : BaseActivityActionBarActivity, ISecureMessagingActivity
    {
        /// <summary>
        /// Backing field for Client; set in OnCreate from MailboxClientHolder and read again when
        /// building the fragment's arguments.
        /// </summary>
        AppMailboxClient client;

        public AppMailboxClient Client
        {
            get
            {
                return client;
            }

            set
            {
                client = value;
            }
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            // The caller must put the client id under "clientId"; the same key is reused for the
            // fragment's arguments below.
            String id = this.Intent.GetStringExtra("clientId");
            client = MailboxClientHolder.Instance.GetClient(id);



            // The fragment is added only when the layout has the container it is attached to.
            if (FindViewById(Resource.Id.mainConstraintLayout) != null)
            {
                Bundle bundle = new Bundle();
                bundle.PutString("clientId", client.ClientId);

                MessageComposeFragment firstFragment = new MessageComposeFragment();
                // The compose screen starts from an empty MessageComposeDetails.
                firstFragment.MessageDetails = new Com.Synevan.Securemessaging.UI.Domain.MessageComposeDetails();
                firstFragment.Arguments = bundle;

                SupportFragmentManager.BeginTransaction()
                        .Add(Resource.Id.mainConstraintLayout, firstFragment).Commit();
            }
        }

        private void DismissAlert()
        {
            alert.Dispose();
        }

        /// <summary>
        /// Runs as the Yes action of the discard prompt built in OnOptionsItemSelected.
        /// </summary>
        private void NavigateBack()
        {
            InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
            View view = CurrentFocus;
            if (view != null)
            {
                // Hiding the keyboard first keeps it from staying open over the parent screen.
                imm.HideSoftInputFromWindow(view.WindowToken, 0);
            }
            // Goes to the ParentActivity named in the Activity attribute, MainActivity.
            NavUtils.NavigateUpFromSameTask(this);
        }

        public void SmReplaceFragment(Android.Support.V4.App.Fragment fragment, String fragmentName)
        {
            Android.Support.V4.App.FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.mainConstraintLayout, fragment);

            // Recording the transaction under fragmentName lets Back undo the replace and show the
            // previous fragment again.
            transaction.AddToBackStack(fragmentName);
            transaction.Commit();
        }

        Android.App.AlertDialog.Builder alert;
        /// <summary>
        /// A fresh prompt is built on every call; only Up shows it, but every item, Up or not, is
        /// reported as handled by returning true.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            alert = AlertUtils.BuildAlert(this, "Discard Changes", 
                                          "Do you want to return to the previous screen and discard any changes?",
                                          "Yes", () => { NavigateBack(); },
                                          "No", () => { DismissAlert(); });
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    alert.Show();
                    return true;
                default:
                    return true;
            }
        }
    }  
}
