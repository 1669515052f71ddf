/*
 * Shows a branded policy page in a WebView inside PoliciesWebviewActivity. OnCreateView takes the
 * host activity, installs the layout's toolbar as its support action bar and hands the WebView to
 * the activity's mWebview. It then colors the bar by brand and loads the page and heading chosen
 * by the activity's type string. The close button calls the activity's OnBackPressed.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Android.Support.V7.Widget;
using Android.Graphics.Drawables;

using Android.Graphics;

using TextView = Android.Widget.TextView;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using Android.Preferences;
using Android.Support.V4.Content;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Enums;
using XamSvg;
using XamSvg.Shared.Cross;
using Android.Support.V4.App;
using Android.Views.Animations;
using CrossCarrier.Utilities;
using CrossCarrier.Model;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class PoliciesGlobalWebViewFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Set by the constructor argument or, later in OnCreateView, from the host; the
        /// OnCreateView value always wins because it is set last.
        /// </summary>
        PoliciesWebviewActivity mActivity;
        WebView mPoliciesWebView;
        WebViewClientUtils mWebviewClient;
        Button xButton;
        SvgBitmapDrawable xButtonS;
        View colorBarUnderActionBarview;
        TextView title;
        /// <summary>
        /// Android recreates fragments through the empty constructor, so the activity passed here
        /// is not kept across recreation; OnCreateView sets mActivity again in any case.
        /// </summary>
        public PoliciesGlobalWebViewFragment(Activity activity)
        {
            mActivity = (PoliciesWebviewActivity)activity;
        }

        public PoliciesGlobalWebViewFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The host must be a PoliciesWebviewActivity and must have its type set before this
            // runs.
            mActivity = (PoliciesWebviewActivity)Activity;
            var view = inflater.Inflate(Resource.Layout.global_privacy_cell, container, false);
            Toolbar toolbar = (Toolbar)view.FindViewById(Resource.Id.toolbar);

            // Both the toolbar and activity titles are blanked, so only the layout's own title
            // view shows text.
            toolbar.Title = "";
            mActivity.Title = "";
            ((BaseActivityActionBarActivity)Activity).Delegate.SetSupportActionBar(toolbar);

            title = view.FindViewById<TextView>(Resource.Id.title);

            mPoliciesWebView = view.FindViewById<WebView>(Resource.Id.privacy_webview);

            xButton = (Button)view.FindViewById(Resource.Id.xButton);

            mActivity.mWebview = mPoliciesWebView;
            mWebviewClient = new WebViewClientUtils(mActivity);
            mPoliciesWebView.Settings.JavaScriptEnabled = true;
            mPoliciesWebView.SetWebViewClient(mWebviewClient);

            // The color bar is looked up inside each brand branch, so for any other brand the bar
            // and the action bar background are left as they are.
            if (Configuration.SharedConfiguration.GetBrand() == BrandType.DOMESTIC.ToString())
            {
                colorBarUnderActionBarview = view.FindViewById<View>(Resource.Id.colorBarUnderActionBar);          
                ColorDrawable localColorDrawable = new ColorDrawable();
                localColorDrawable.Color = new Color(ContextCompat.GetColor(Context, Resource.Color.whiteColor));
                ((BaseActivityActionBarActivity)Activity).SupportActionBar.SetBackgroundDrawable(localColorDrawable);
                colorBarUnderActionBarview.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, Resource.Color.hsiTextColor)));
            }
            else if (Configuration.SharedConfiguration.GetBrand() == BrandType.EXPAT.ToString())
            {
                colorBarUnderActionBarview = view.FindViewById<View>(Resource.Id.colorBarUnderActionBar);
                ColorDrawable localColorDrawable = new ColorDrawable();
                localColorDrawable.Color = new Color(ContextCompat.GetColor(Context, Resource.Color.expatWhiteColor));
                ((BaseActivityActionBarActivity)Activity).SupportActionBar.SetBackgroundDrawable(localColorDrawable);
                colorBarUnderActionBarview.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, Resource.Color.expatTextColor)));
            }

            // Exact, case-sensitive matches on the activity's type. "global" and "nonGlobal" both
            // show "Privacy Policy" but load different pages, as do "Terms of Use" and "Global
            // Terms of Use". An unknown type loads no page and leaves the title as the layout
            // defines it.
            if (mActivity.type.Equals("global"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/Mobileprivacy?HTTP_LANGUAGE=EN");
                title.Visibility = ViewStates.Visible;
                title.Text = "Privacy Policy";
            }
            else if (mActivity.type.Equals("nonGlobal"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/PrivacyDomestic?HTTP_LANGUAGE=EN");
                title.Visibility = ViewStates.Visible;
                title.Text = "Privacy Policy";
            }
            else if (mActivity.type.Equals("Terms of Use"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/GooLicenseDomestic?HTTP_LANGUAGE=EN");
                title.Visibility = ViewStates.Visible;
                title.Text = "Terms Of Use";

            }
            else if (mActivity.type.Equals("Global Terms of Use"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/GooLicenseExpat?HTTP_LANGUAGE=EN");
                title.Visibility = ViewStates.Visible;
                title.Text = "Terms Of Use";
            }
            else if (mActivity.type.Equals("Disclaimer"))
            {
                title.Visibility = ViewStates.Visible;
                title.Text = "Disclaimer";
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/Nondiscrimination?HTTP_LANGUAGE=EN");
            }
            else if (mActivity.type.Equals("PlanDisclosure"))
            {
                title.Visibility = ViewStates.Visible;
                title.Text = "Important Plan Disclosure";
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/Disclosures?HTTP_LANGUAGE=EN");
            }

            // The close icon is rendered from an SVG raw resource and set as the button
            // background.
            xButtonS = SvgFactory.GetDrawable(mActivity.Resources, Resource.Raw.ic_actionbar_close, 0, 0, null, true, SvgFillMode.AspectFit);
            xButton.Background = xButtonS;

            xButton.Click += goToSettings;

            return view;
        }

        /// <summary>
        /// Close goes through the activity's OnBackPressed rather than Finish, so it takes the same
        /// path as the device Back key.
        /// </summary>
        void goToSettings(object sender, System.EventArgs e)
        {
            mActivity.OnBackPressed();
         }
    }
}
