// Health4Me: written from its callers (missing from the first commit)
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Com.Synevan.Healthsafeid.Tasks;
using CrossCarrier.Droid.Login;
using CrossCarrier.HSID;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
    // The launcher: the HealthSafe ID sign-in. The HSID SDK signs the member in; the gateway then gives the
    // member's configuration and the dashboard (MainActivity) opens.
    [Activity(Label = "Health4Me", MainLauncher = true)]
    public class LoginActivity : AppCompatActivity, HealthSafeIdLogin.IHealthSafeIdLoginListener
    {
        const string LoginFailed = "Unable to Login. Please try again later";
        const string HealthSafeIdTargetPortal = "GEHUB";

        public bool hideDorlezoButton;
        View loginForm;
        EditText userName, password;
        Button signInButton, dorlezoButton;
        TextView errorText;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.login_activity);
            loginForm = FindViewById(Resource.Id.loginForm);
            userName = FindViewById<EditText>(Resource.Id.userName);
            password = FindViewById<EditText>(Resource.Id.password);
            signInButton = FindViewById<Button>(Resource.Id.signInButton);
            errorText = FindViewById<TextView>(Resource.Id.loginErrorText);
            dorlezoButton = FindViewById<Button>(Resource.Id.dorlezoButton);
            signInButton.Click += SignInButton_Click;
            dorlezoButton.Click += DorlezoButton_Click;
            SupportFragmentManager.BackStackChanged += (s, e) => { if (SupportFragmentManager.BackStackEntryCount == 0) ShowHSIDLoginFragment(); };
        }

        // A Dorlezo member: the migration page (sign in with a HealthSafe ID, or register for one).
        void DorlezoButton_Click(object sender, EventArgs e)
        {
            var fragment = new DorlezoMigrationFragment();
            var bundle = new Bundle();
            bundle.PutString("type", DorlezoMigrationFragment.REGISTER_OR_LOGIN);
            fragment.Arguments = bundle;
            ReplaceFragment(fragment, true, "DorlezoMigration");
        }

        void SignInButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(userName.Text) || string.IsNullOrEmpty(password.Text))
            {
                ShowError(GetString(Resource.String.login_enter_username_and_password));
                return;
            }
            errorText.Visibility = ViewStates.Gone;
            signInButton.Enabled = false;
            Hsid.Instance.clear();
            Hsid.Instance.Username = userName.Text.Trim();
            new HealthSafeIdLogin(this, Hsid.Instance.Username, password.Text, Hsid.Instance.appEnvironment, HealthSafeIdTargetPortal).StartLogin();
        }

        // Signed in: the HSID session (SiteMinder and J sessions, plan selection, cached id, access token) that the
        // gateway calls carry (APIUtilities.CreateSecuredHttpMessage); then the member's configuration.
        public void SuccessfulLoginResponse(string p0, string p1, string p2, string p3, string p4)
        {
            Hsid.Instance.SmSession = p0;
            Hsid.Instance.JSession = p1;
            Hsid.Instance.PlanSelection = p2;
            Hsid.Instance.CachedId = p3;
            Hsid.Instance.accessToken = p4;
            ReplaceFragment(new LoginTransitionFragment(), false, "LoginTransition");
            LoadConfiguration();
        }

        async void LoadConfiguration()
        {
            var response = await App.Resolve<IConfigurationService>().GetConfiguration();
            response.OnSuccess(configuration =>
            {
                Configuration.SharedConfiguration = configuration;
                LoginSuccessfulSetup();
            })
            .OnInvalidSession(() => ShowError(LoginFailed))
            .OnError(ex => ShowError(LoginFailed));
        }

        public void LoginSuccessfulSetup()
        {
            SharedPreferencesUtil.SetUserLoggedInFlag(this, true);
            SharedPreferencesUtil.SetUserAsUnauthenticated(this, false);
            SessionUtils.StartSessionService(this);
            var intent = new Intent(this, typeof(MainActivity));
            intent.PutExtra("fromNotificationIntent", Intent.GetBooleanExtra("fromNotificationIntent", false));
            StartActivity(intent);
            Finish();
        }

        // Back to the sign-in form (from the migration pages or after a failed sign-in).
        public void ShowHSIDLoginFragment()
        {
            for (int i = SupportFragmentManager.BackStackEntryCount; i > 0; i--)
            {
                SupportFragmentManager.PopBackStack();
            }
            var shown = SupportFragmentManager.FindFragmentById(Resource.Id.loginFragmentContainer);
            if (shown != null)
            {
                SupportFragmentManager.BeginTransaction().Remove(shown).Commit();
            }
            loginForm.Visibility = ViewStates.Visible;
            dorlezoButton.Visibility = hideDorlezoButton ? ViewStates.Gone : ViewStates.Visible;
            signInButton.Enabled = true;
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, bool addToBackStack, string tag)
        {
            loginForm.Visibility = ViewStates.Gone;
            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.loginFragmentContainer, fragment, tag);
            if (addToBackStack)
            {
                transaction.AddToBackStack(tag);
            }
            transaction.Commit();
        }

        void ShowError(string message)
        {
            ShowHSIDLoginFragment();
            errorText.Text = message;
            errorText.Visibility = ViewStates.Visible;
        }

        public void InvalidUsernameOrPasswordResponse() => ShowError(LoginFailed);
        public void FailedLoginResponse(string p0) => ShowError(LoginFailed);
        public void AccountLockedResponse(string p0) => ShowError(LoginFailed);
        public void IncompleteAccountResponse(string p0, string p1, string p2) => ShowError(LoginFailed);
        public void NoEligiblePlansFoundResponse(string p0) => ShowError(LoginFailed);
    }
}
