/*
 * Shows a two-step migration choice whose text and button actions depend on the "type" argument.
 * In OLD_OR_NEW_POLICY mode, decline finishes login on the prior policy through the host
 * LoginActivity, and accept pushes a second instance of this fragment in REGISTER_OR_LOGIN mode.
 * In that mode, decline starts HSID registration for a result and a successful result clears the
 * back stack. Accept clears the back stack and shows the HSID login screen without the Dorlezo
 * button. The host must be a LoginActivity, since several steps cast to it.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Render = Android.Support.V4.App.Fragment;
using CrossCarrier.Localizations;
using Android.Content;
using Android.App;
using Com.Synevan.Healthsafeid.Utilities;

namespace CrossCarrier.Droid.Login
{
    public class DorlezoMigrationFragment : Android.Support.V4.App.Fragment
    {
        TextView headerLabel, textView1, textView2, textView3;
        Button declineButton, acceptButton;
        /// <summary>
        /// Mode string read from the arguments. It stays null when no arguments are given, which
        /// leaves both buttons without any action and gives SetUpUi the register-or-login text.
        /// </summary>
        string type;

        public const string OLD_OR_NEW_POLICY = "OLD_OR_NEW_POLICY";
        public const string REGISTER_OR_LOGIN = "REGISTER_OR_LOGIN";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_dorlezo_migration, container, false);

            headerLabel = view.FindViewById<TextView>(Resource.Id.headerLabel);
            textView1 = view.FindViewById<TextView>(Resource.Id.textView1);
            textView2 = view.FindViewById<TextView>(Resource.Id.textView2);
            textView3 = view.FindViewById<TextView>(Resource.Id.textView3);
            declineButton = view.FindViewById<Button>(Resource.Id.declineButton);
            acceptButton = view.FindViewById<Button>(Resource.Id.acceptButton);

            var arguments = Arguments;
            // A bundle that has other keys but no "type" falls back to REGISTER_OR_LOGIN; with no
            // bundle at all, type stays null.
            if (arguments != null && !arguments.IsEmpty)
            {
                type = arguments.GetString("type", REGISTER_OR_LOGIN);
            }

            // Runs after all the views are found, since SetUpUi writes to every one of them.
            SetUpUi();

            declineButton.Click += DeclineButtonClick;
            acceptButton.Click += AcceptButtonClick;

            return view;
        }

        private void DeclineButtonClick(object sender, System.EventArgs e)
        {
            if (type == OLD_OR_NEW_POLICY)
            {
                ContinueToOldPolicy();
            }
            else if (type == REGISTER_OR_LOGIN)
            {
                GoToHsidRegistration();
            }

        }

        private void AcceptButtonClick(object sender, System.EventArgs e)
        {
            if (type == OLD_OR_NEW_POLICY)
            {
                GoToRegisterOrLoginMigrationPage();
            }
            else if (type == REGISTER_OR_LOGIN)
            {
                PopBackStack();
                ShowHsidLoginFragmentWithoutDorlezoButton();
            }
        }

        /// <summary>
        /// The new instance carries REGISTER_OR_LOGIN in its arguments and is added through
        /// LoginActivity.ReplaceFragment with the "DorlezoMigration" tag; nothing happens if the
        /// activity is null.
        /// </summary>
        private void GoToRegisterOrLoginMigrationPage()
        {
            DorlezoMigrationFragment fragment = new DorlezoMigrationFragment();
            var bundle = new Bundle();
            bundle.PutString("type", REGISTER_OR_LOGIN);
            fragment.Arguments = bundle;
            ((LoginActivity)Activity)?.ReplaceFragment(fragment, true, "DorlezoMigration");
        }

        /// <summary>
        /// Requests one back stack pop per fragment the manager currently holds, counted once
        /// before the loop; three fragments give three PopBackStack calls. Nothing is popped when
        /// the activity is missing or finishing.
        /// </summary>
        private void PopBackStack()
        {
            if (Activity != null && !Activity.IsFinishing)
            {
                for (int count = Activity.SupportFragmentManager.Fragments.Count(), i = 0; i < count; i++)
                {
                    Activity.SupportFragmentManager.PopBackStack();
                }
            }
        }

        /// <summary>
        /// The flag is set on the activity before ShowHSIDLoginFragment runs, so it is already in
        /// place during that call.
        /// </summary>
        private void ShowHsidLoginFragmentWithoutDorlezoButton()
        {
            ((LoginActivity)Activity).hideDorlezoButton = true;
            ((LoginActivity)Activity).ShowHSIDLoginFragment();
        }

        private void GoToHsidRegistration()
        {

            var environment = "STAGE";
            // PROD and UAT_PROD both map to the PROD environment; every other value uses STAGE.
            if (ConfigurationConstants.EnvironmentValue.Equals("PROD") || ConfigurationConstants.EnvironmentValue.Equals("UAT_PROD"))
            {
                environment = "PROD";
            }
            var intent = new Intent(Activity, typeof(Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity));
            intent.PutExtra("type", "REGISTER_NEW_USER");
            intent.PutExtra("targetPortal", "GEHUB");
            intent.PutExtra("environment", environment);
            // Request code 33 is the value OnActivityResult checks for.
            StartActivityForResult(intent, 33);
        }

        private void ContinueToOldPolicy()
        {
            ((LoginActivity)Activity).LoginSuccessfulSetup();
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // Only a successful result from that request clears the back stack; a cancel or any
            // other request code leaves this screen in place.
            if (requestCode == 33 && resultCode == (int)Result.Ok)
            {
                PopBackStack();
            }
        }

        /// <summary>
        /// Any type other than OLD_OR_NEW_POLICY, including null, gets the register-or-login text,
        /// with button captions from Android string resources and the second and third paragraphs
        /// hidden.
        /// </summary>
        private void SetUpUi()
        {
            if (type == OLD_OR_NEW_POLICY)
            {
                textView1.Text = Localization.SharedLocalization.GetString("Dorlezo_MigrationNewOrOldText1");
                textView2.Text = Localization.SharedLocalization.GetString("Dorlezo_MigrationNewOrOldText2");
                textView3.Text = Localization.SharedLocalization.GetString("Dorlezo_MigrationNewOrOldText3");
                declineButton.Text = Localization.SharedLocalization.GetString("Dorlezo_PriorPolicy");
                acceptButton.Text = Localization.SharedLocalization.GetString("Dorlezo_NewPolicy");
            }
            else
            {
                textView1.Text = Localization.SharedLocalization.GetString("Dorlezo_MigrationLoginOrRegisterText1");
                declineButton.Text = GetString(Resource.String.dorlezo_migration_register_description);
                acceptButton.Text = GetString(Resource.String.dorlezo_migration_login_description);
                textView2.Visibility = ViewStates.Gone;
                textView3.Visibility = ViewStates.Gone;
            }
            SetCustomFont();
        }

        private void SetCustomFont()
        {
            // The header uses the medium font; all other texts and both buttons use the regular
            // one.
            Android.Graphics.Typeface mediumTypeface = HealthSafeIdConstants.GetMediumFont(Activity);
            Android.Graphics.Typeface regularTypeface = HealthSafeIdConstants.GetRegularFont(Activity);

            headerLabel.Typeface = mediumTypeface;
            textView1.Typeface = regularTypeface;
            textView2.Typeface = regularTypeface;
            textView3.Typeface = regularTypeface;
            declineButton.Typeface = regularTypeface;
            acceptButton.Typeface = regularTypeface;
        }
    }
}
