/*
 * Builds the dashboard's member header as a LinearLayout. The constructor inflates a layout, finds
 * its views, sets the welcome line and, for global users only, wires an alerts button that opens
 * an alerts web page; it then fills the member fields from the shared configuration.
 * SetMemberDetailsFromConfiguration applies brand colors, the profile icon, the member's name, the
 * medical member ID and, when allowed, the medical group number. GetGlobalUnreadAlertsCount is
 * called separately to fetch the unread count and write it into the alerts label.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Text.Style;
using Android.Text;
using Android.Widget;
using XamSvg;
using CrossCarrier.Services;
using System.Threading;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public class DashboardMemberDetails : LinearLayout
    {
        Context context;

        View view;
        /// <summary>
        /// Replaced on each call to GetGlobalUnreadAlertsCount; its token is passed to the service.
        /// </summary>
        CancellationTokenSource CTS;

        TextView welcomeText, userNameValue, memberIDValue, groupNumberValue;
        ImageView accountIcon;
        SvgBitmapDrawable accountsIconImage;
        RelativeLayout alertButton;
        TextView alertTextView;
        ImageView alertImageView;
        RelativeLayout accountGroupNumberView;

        public DashboardMemberDetails(Context context) : base(context)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;
            // Inflated without a parent and then added to this layout at the end of the
            // constructor.
            view = inflater.Inflate(Resource.Layout.dashboard_member_details, null);

            accountIcon = view.FindViewById<ImageView>(Resource.Id.dashboard_member_image);
            welcomeText = view.FindViewById<TextView>(Resource.Id.dashboard_welcome_text);
            memberIDValue = view.FindViewById<TextView>(Resource.Id.dashboard_member_id);
            groupNumberValue = view.FindViewById<TextView>(Resource.Id.dashboard_group_number);
            userNameValue = view.FindViewById<TextView>(Resource.Id.dashboard_user_name);
            alertButton = view.FindViewById<RelativeLayout>(Resource.Id.dashboard_member_alert_button);
            alertTextView = view.FindViewById<TextView>(Resource.Id.dashboard_member_global_alert_button_text);
            alertImageView = view.FindViewById<ImageView>(Resource.Id.dashboard_member_global_alert_image);
            accountGroupNumberView = view.FindViewById<RelativeLayout>(Resource.Id.dashboard_account_group_number_view);
            alertTextView.SetTextColor(Color.ParseColor("#D91215"));
            SvgBitmapDrawable alertImage = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.svg_alert, 0, 0, null, svgLoadMode: XamSvg.Shared.Cross.SvgFillMode.Scaling);
            alertImageView.SetImageDrawable(alertImage);
            welcomeText.Text = Localization.SharedLocalization.GetString("Dashboard_WelcomeBack");

            // The button is made visible and given its click handler only for global users;
            // otherwise it keeps the visibility set in the layout.
            if (Configuration.SharedConfiguration.IsGlobalUser())
            {
                alertButton.Visibility = ViewStates.Visible;
                alertButton.Click += GlobalMeNAlerts_Click;
            }

            // The member fields are filled once here and can be refreshed later by calling the
            // method again.
            SetMemberDetailsFromConfiguration();

            this.AddView(view);
        }

        /// <summary>
        /// Public, so it can be called again to rewrite the header from the current configuration;
        /// each run reuses the same views.
        /// </summary>
        public void SetMemberDetailsFromConfiguration()
        {
            welcomeText.SetTextColor(BrandManager.GetSecondaryAccentColor());
            userNameValue.SetTextColor(BrandManager.GetPrimaryColor());
            accountsIconImage = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.svg_profile, 0, 0, null, svgLoadMode: XamSvg.Shared.Cross.SvgFillMode.Scaling);
            accountsIconImage.SetColorFilter(BrandManager.GetSecondaryAccentColor(), PorterDuff.Mode.SrcAtop);
            accountIcon.Background = accountsIconImage;

            userNameValue.Text = Configuration.SharedConfiguration.GetFullName();

            SpannableString membrIDTitle = new SpannableString(Localization.SharedLocalization.GetString("Dashboard_MemberID"));
            // Bolds the title up to but not including its last character; for a 10-character
            // title, the span covers characters 0 to 8.
            membrIDTitle.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, membrIDTitle.ToString().Length - 1
                                    , SpanTypes.ExclusiveExclusive);
            memberIDValue.Text = "";
            memberIDValue.Append(membrIDTitle);
            // The member ID line is always written; only the group number row depends on the
            // display setting.
            memberIDValue.Append(Configuration.SharedConfiguration.GetDisplayMemberIDForCoverageType(DashBoardDisplayCoverageTypes.medical));

            string groupNumberString = Configuration.SharedConfiguration.GetDisplayGroupNumberForCoverageType(DashBoardDisplayCoverageTypes.medical);
            bool showMembrIDGrpNum = Configuration.SharedConfiguration.ShouldDisplayMemberIdAndGroupNumber();
            // The group number row is shown only when a medical group number exists and the
            // configuration allows it; otherwise it is set to Gone and takes no space.
            if (!string.IsNullOrEmpty(groupNumberString) && showMembrIDGrpNum)
            {
                SpannableString groupNumberTitle = new SpannableString(Localization.SharedLocalization.GetString("Dashboard_GroupNumber"));
                groupNumberTitle.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, groupNumberTitle.ToString().Length - 1
                                        , SpanTypes.ExclusiveExclusive);
                groupNumberValue.Text = "";
                groupNumberValue.Append(groupNumberTitle);
                groupNumberValue.Append(groupNumberString);
                accountGroupNumberView.Visibility = ViewStates.Visible;
            }
            else
            {
                accountGroupNumberView.Visibility = ViewStates.Gone;
            }

        }

        private void GlobalMeNAlerts_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("alerts", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:alerts", "dordedex:health4me:home", ""));
            // The alerts page URL comes from the environment manager's global base, and the web
            // view activity reads it from the extra.
            string url = EnvManager.Instance.GetGlobalUrlForPath(WebViewConstants.Global.GET_ALERTS_REQUEST);
            Intent intent = new Intent(context, typeof(GlobalMemberWebViewActivity));
            intent.PutExtra("WebViewTitle", "Alerts");
            intent.PutExtra("GlobalMeWebViewURL", url);
            context.StartActivity(intent);
            
        }

        /// <summary>
        /// Counts above 99 show as 99+; for example, 150 gives Alerts (99+) and 7 gives Alerts (7).
        /// A null response, a non-Ok status, a null count or 0 leave the plain Alerts label.
        /// </summary>
        public async void GetGlobalUnreadAlertsCount()
        {
            CTS = new CancellationTokenSource();

            var resp = await App.Resolve<IGlobalUnreadAlertsService>().GetUnreadAlertsCount(CTS.Token);

            // The label color is set again on every fetch, whatever the response turns out to be.
            alertTextView.SetTextColor(Color.ParseColor("#D91215"));

            if (resp != null && resp.Status == ServiceResponseStatus.Ok && resp.Data != "0" && resp.Data != null)
            {
                if (Int32.Parse(resp.Data) > 99)
                {
                    alertTextView.Text = string.Format("Alerts ({0})", "99+");
                }
                else
                {
                    alertTextView.Text = string.Format("Alerts ({0})", resp.Data);
                }
            }
            else
            {
                alertTextView.Text = "Alerts";
            }
        }
    }
}
