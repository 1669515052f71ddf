using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Threading;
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
using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Services.Dorlezo;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
    // The launcher: the HealthSafe ID sign-in. The HSID SDK signs the member in; the gateway then gives the
    // member's configuration and the dashboard (MainActivity) opens.
    [Activity(Label = "Health4Me", MainLauncher = true)]
    public class LoginActivity : AppCompatActivity, HealthSafeIdLogin.IHealthSafeIdLoginListener
    {
        const string LoginFailed = "Unable to Login. Please try again later.";
        const string LoginRefused = "Your username or password is incorrect.";
        const string HealthSafeIdTargetPortal = "GEHUB";
        const int NewAppMessageRequest = 1;
        const string DontShowMessageIds = "KeyDontShowMessageIdsFromAppMessageService";

        public bool hideDorlezoButton;
        View loginForm;
        EditText userName, password;
        Button signInButton, dorlezoButton, findCareButton;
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
            findCareButton = FindViewById<Button>(Resource.Id.findCareButton);
            findCareButton.Click += FindCareButton_Click;
            findCareButton.Visibility = SharedPreferencesUtil.GetIsUserUnauthenticated(this) && Configuration.SharedConfiguration != null ? ViewStates.Visible : ViewStates.Gone;
            SupportFragmentManager.BackStackChanged += (s, e) => { if (SupportFragmentManager.BackStackEntryCount == 0) ShowHSIDLoginFragment(); };
        }

        // A Dorlezo member: with the Dorlezo site's user name and password typed, that site's session and the choice of the
        // prior policy (kept on that session) or the new one; else the migration page (sign in with a HealthSafe ID, or
        // register for one).
        void DorlezoButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(userName.Text) && !string.IsNullOrEmpty(password.Text))
            {
                DorlezoLogin(userName.Text.Trim(), password.Text);
                return;
            }
            ShowDorlezoMigration(DorlezoMigrationFragment.REGISTER_OR_LOGIN);
        }

        void ShowDorlezoMigration(string type)
        {
            var fragment = new DorlezoMigrationFragment();
            var bundle = new Bundle();
            bundle.PutString("type", type);
            fragment.Arguments = bundle;
            ReplaceFragment(fragment, true, "DorlezoMigration");
        }

        // The Dorlezo site's session (DorlezoConfigurationUser) and its configuration, branded as a DORDEDEX plan.
        async void DorlezoLogin(string user, string pwd)
        {
            ShowLoginTransition(true);
            var response = await App.Resolve<IDorlezoLoginService>().Login(user, pwd);
            response.OnSuccess(dorlezoUser =>
            {
                UseConfiguration(App.Resolve<IDorlezoConfigurationService>().GetConfiguration(dorlezoUser));
                ShowDorlezoMigration(DorlezoMigrationFragment.OLD_OR_NEW_POLICY);
            })
            .OnError(ex => ShowError(ex is AuthenticationException ? (ex.Message.Length > 0 ? ex.Message : LoginRefused) : LoginFailed));   // refused: the site's own message, if any
        }

        // Find care before sign-in: offered once a member has signed out (sign-out and session time-out keep the member's
        // configuration and mark the user unauthenticated), it searches with that member's plan.
        void FindCareButton_Click(object sender, EventArgs e)
        {
            StartActivity(new Intent(this, typeof(UnauthenticatedProviderSearchActivity)));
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
            ShowLoginTransition(false);
            LoadConfiguration();
        }

        void ShowLoginTransition(bool hasDordedexPlan)
        {
            var fragment = new LoginTransitionFragment();
            var bundle = new Bundle();
            bundle.PutBoolean("hasDordedexPlan", hasDordedexPlan);
            fragment.Arguments = bundle;
            ReplaceFragment(fragment, false, "LoginTransition");
        }

        async void LoadConfiguration()
        {
            var response = await App.Resolve<IConfigurationService>().GetConfiguration();
            response.OnSuccess(configuration =>
            {
                UseConfiguration(configuration);
                ShowNewAppMessages();
            })
            .OnInvalidSession(() => ShowError(LoginFailed))
            .OnError(ex => ShowError(LoginFailed));
        }

        // The member's configuration; a GE member is one whose configuration has the GE features.
        void UseConfiguration(Configuration configuration)
        {
            Configuration.SharedConfiguration = configuration;
            App.Resolve<IConfigurationSave>().SaveIsGEUser(configuration.IsGEBabies() || configuration.IsGEBabiesApp());
        }

        // The member's new app messages (less those the member asked not to see again) come before the dashboard.
        async void ShowNewAppMessages()
        {
            var response = await App.Resolve<INewAppMessageService>().GetNewAppMessage(CancellationToken.None);
            var hidden = JsonConvert.DeserializeObject<List<string>>(GetSharedPreferences(DontShowMessageIds, FileCreationMode.Private).GetString(DontShowMessageIds, null) ?? "[]");
            var messages = response.Status == ServiceResponseStatus.Success ? response.Data?.messages?.Where(m => !hidden.Contains(m.messageid)).ToList() : null;
            if (messages == null || messages.Count == 0)
            {
                LoginSuccessfulSetup();
                return;
            }
            response.Data.messages = messages;
            DataHolder.DataHolder.Instance.AppMessageResponseData = response.Data;
            StartActivityForResult(new Intent(this, typeof(NewAppMessageActivity)), NewAppMessageRequest);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == NewAppMessageRequest && resultCode == Result.Ok)
            {
                LoginSuccessfulSetup();
            }
        }

        public void LoginSuccessfulSetup()
        {
            SharedPreferencesUtil.SetUserLoggedInFlag(this, true);
            SharedPreferencesUtil.SetUserAsUnauthenticated(this, false);
            SessionUtils.StartSessionService(this);
            // The help pages once, on the first sign-in (InstructionalActivity goes on to the dashboard in a cleared task, so
            // the login screen, left with its loading page, finishes: back from the help pages leaves the app).
            bool helpPages = !SharedPreferencesUtil.getInstructionPreference(this);
            var intent = new Intent(this, helpPages ? typeof(InstructionalActivity) : typeof(MainActivity));
            intent.PutExtra("fromNotificationIntent", Intent.GetBooleanExtra("fromNotificationIntent", false));
            StartActivity(intent);
            if (helpPages) Finish();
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
            errorText.Visibility = ViewStates.Gone;
            dorlezoButton.Visibility = hideDorlezoButton ? ViewStates.Gone : ViewStates.Visible;
            signInButton.Enabled = true;
        }

        // Back from the sign-in form leaves the app, with the screens a sign-out left under it (the first sign-in's help
        // pages open the dashboard in a cleared task, so no login screen is there for the sign-out to clear to).
        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0) base.OnBackPressed();
            else FinishAffinity();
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
