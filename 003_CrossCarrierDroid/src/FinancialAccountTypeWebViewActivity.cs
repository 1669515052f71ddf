/*
 * Shows a branded full-screen web page chosen from two intent extras. The activity reads "type"
 * and "typeofUser", defaulting each to "Not Available", then loads
 * FinancialAccountTypeWebViewFragment. That fragment hands its WebView back through the activity's
 * webview property, picks a URL from the pair of values, and otherwise shows an error dialog that
 * closes the screen. Back presses go through the activity, which steps through WebView history
 * before finishing. The static FileUtils class beside them creates and deletes files and folders
 * in app-private storage.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;

using Android.Support.V7.Widget;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;

using TextView = Android.Widget.TextView;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using CrossCarrier.Enums;
using CrossCarrier.Model.Configuration;
using XamSvg;
using XamSvg.Shared.Cross;
using Android.Support.V4.App;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    [Activity(Label = "FinancialAccountTypeWebViewActivity")]
    public class FinancialAccountTypeWebViewActivity : BaseActivityNoActionBarActivity
    {

        /// <summary>
        /// Set by the fragment in OnCreateView; while it is null, OnBackPressed just finishes.
        /// </summary>
        public WebView webview { get; set; }

        public string type { get; set; }
        public string typeOfUser { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A missing extra becomes "Not Available", which matches none of the fragment's cases
            // and so ends in its error dialog.
            type = (Intent.GetStringExtra("type")) ?? "Not Available";
            // Extra keys are case-sensitive, so callers must send exactly "typeofUser".
            typeOfUser = (Intent.GetStringExtra("typeofUser")) ?? "Not Available";
            ReplaceFragment(new FinancialAccountTypeWebViewFragment());

        }

        /// <summary>
        /// Uses the support fragment manager because the fragment is a support-library Fragment;
        /// nothing is added to the back stack, so Back is handled only by OnBackPressed.
        /// </summary>
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragmentContainer, fragment);
            transaction.Commit();
        }

        public void OnCancelPressed()
        {
            Finish();
        }

        /// <summary>
        /// Back first steps through page history. Example: after following two links, two presses
        /// return to the first page and a third closes the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            if (webview != null)
            {
                if (webview.CanGoBack())
                {
                    webview.GoBack();
                    return;
                }
            }

            Finish();
        }
    }

    /// <summary>
    /// Builds the page screen: installs the layout's toolbar with an empty title as the support
    /// action bar, colors it by brand, wires the close button and loads the URL chosen from the
    /// activity's type values.
    /// </summary>
    public class FinancialAccountTypeWebViewFragment : Android.Support.V4.App.Fragment
    { 
        FinancialAccountTypeWebViewActivity mActivity;
        WebView mPoliciesWebView;
        WebViewClientUtils mWebviewClient;
        Button xButton;
        SvgBitmapDrawable xButtonSvg;
        View colorBarUnderActionBarview;
        AlertDialog dialog;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.global_privacy_cell, container, false);
            Toolbar toolbar = (Toolbar)view.FindViewById(Resource.Id.toolbar);

            // The cast requires FinancialAccountTypeWebViewActivity as the host; any other host
            // throws InvalidCastException here.
            mActivity = (FinancialAccountTypeWebViewActivity)Activity;
            toolbar.Title = "";
            mActivity.Title = "";
            ((BaseActivityNoActionBarActivity)Activity).Delegate.SetSupportActionBar(toolbar);

            colorBarUnderActionBarview = view.FindViewById(Resource.Id.colorBarUnderActionBar);

            mPoliciesWebView = (WebView)view.FindViewById(Resource.Id.privacy_webview);

            xButton = (Button)view.FindViewById(Resource.Id.xButton);

            // Publishing the WebView lets the activity's OnBackPressed walk its history.
            mActivity.webview = mPoliciesWebView;

            mWebviewClient = new WebViewClientUtils(mActivity);
            mPoliciesWebView.Settings.JavaScriptEnabled = true;
            mPoliciesWebView.SetWebViewClient(mWebviewClient);

            xButtonSvg = SvgFactory.GetDrawable(mActivity.Resources, Resource.Raw.ic_actionbar_close, 0, 0, null, true, SvgFillMode.AspectFit);
            xButton.Background = xButtonSvg;

            // Close finishes the activity directly, without stepping back through page history as
            // Back does.
            xButton.Click += GoBack;

            ColorDrawable localColorDrawable = new ColorDrawable();
            // Only the two known brands get colors; any other brand leaves the bar under the
            // action bar as it is and sets a default ColorDrawable, which is transparent.
            if (Configuration.SharedConfiguration.GetBrand() == BrandType.DOMESTIC.ToString())
            {
                localColorDrawable.Color = new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.whiteColor));
                colorBarUnderActionBarview.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.hsiTextColor)));
            }
            else if (Configuration.SharedConfiguration.GetBrand() == BrandType.EXPAT.ToString())
            {
                localColorDrawable.Color = new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.expatWhiteColor));
                colorBarUnderActionBarview.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.expatTextColor)));
            }
            ((BaseActivityNoActionBarActivity)Activity).SupportActionBar.SetBackgroundDrawable(localColorDrawable);
            // Null-safe copies: an empty string falls through every case to the error dialog.
            var typeOfUser = mActivity?.typeOfUser != null ? mActivity.typeOfUser : "";
            var type = mActivity?.type != null ? mActivity.type : "";

            // Order matters: HSA, HRA, Pharmacy and DeactivateFill win whatever the user type, the
            // two plan topics need a matching user type, and "helpwithyourconverage" loads the
            // same page whether or not the user is "other". Example: "howmyplanworks" with user
            // "HRA" loads the HRA plan page, but with user "other" it matches nothing and shows
            // the error. All matches are exact and case-sensitive.
            if (type.Equals("HSA"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/HSAUse?HTTP_LANGUAGE=EN");
            }
            else if (type.Equals("HRA"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/HRAUseFirst?HTTP_LANGUAGE=EN");
            }
            else if (type.Equals("Pharmacy"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/Pharmacy?HTTP_LANGUAGE=EN");
            }
            else if (type.Equals("DeactivateFill"))
            {
                mPoliciesWebView.LoadUrl("https://www.pharmacy.example");
            }
            else if (typeOfUser.Equals("HSA") && type.Equals("howmyplanworks"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/HSAWork?HTTP_LANGUAGE=EN");
            }
            else if (typeOfUser.Equals("HSA") && type.Equals("whattodoatdoctors"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/HSADoctor?HTTP_LANGUAGE=EN");
            }
            else if (typeOfUser.Equals("HRA") && type.Equals("howmyplanworks"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/HRAWorkFirst?HTTP_LANGUAGE=EN");
            }
            else if (typeOfUser.Equals("HRA") && type.Equals("whattodoatdoctors"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/HRADoctor?HTTP_LANGUAGE=EN");
            }
            else if (typeOfUser.Equals("other") && type.Equals("helpwithyourconverage"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/HelpCoverage?HTTP_LANGUAGE=EN");
            }
            else if (type.Equals("helpwithyourconverage"))
            {
                mPoliciesWebView.LoadUrl("https://www.memberportal.example/content/pages/hub/HelpCoverage?HTTP_LANGUAGE=EN");
            }
           

            else
            {
                // With no page to show, the alert's OK action runs NavigateBackToCoveragePage,
                // which closes the screen.
                var alert = AlertUtils.ShowAlert(Activity, "Error", "Unable to load data, please try again", Localization.SharedLocalization.GetString("Common_OK"), NavigateBackToCoveragePage, Localization.SharedLocalization.GetString("Common_Cancel"));
                alert.Create();
                // The shown dialog is kept so NavigateBackToCoveragePage can cancel it before
                // finishing.
                this.dialog = alert.Show();
            }

            return view;
        }

        private void NavigateBackToCoveragePage()
        {
            // Cancelling first means the dialog does not outlive the closing activity's window.
            if (this.dialog != null)
                this.dialog.Cancel();
            Activity.Finish();
        }

        void GoBack(object sender, System.EventArgs e)
        {
            mActivity.OnCancelPressed();
        }

    }

    /// <summary>
    /// Helpers for app-private storage: a fixed temp folder under FilesDir, named folders from
    /// Context.GetDir, and deletion of single files or of whole folder trees.
    /// </summary>
    public static class FileUtils
    {

        /// <summary>
        /// Subfolder name under Context.FilesDir used by both temp-folder helpers.
        /// </summary>
        public const string DEFAULT_TEMP_FILES_DIRECTORY = "temporaryFiles";

        public static Java.IO.File GetDefaultDirectoryForTempFiles(Android.Content.Context context)
        {
            var tempDir = new Java.IO.File(context.FilesDir, DEFAULT_TEMP_FILES_DIRECTORY); //JAVA method
            // Mkdirs also creates missing parents; its result is ignored, so the returned folder
            // may still not exist if creation fails.
            if (!tempDir.Exists())
            {
                tempDir.Mkdirs(); // 'mkdirs' return a Boolean
            }
            return tempDir;
        }
        public static Java.IO.File GetCustomDirectory(Android.Content.Context context, string directoryName)
        {
            // Context.GetDir creates the folder when it is missing, in private mode so only this
            // app can open it.
            var tempDir = context.GetDir(directoryName, FileCreationMode.Private);

            if (!tempDir.Exists())
            {
                tempDir.Mkdirs(); // mkdirs() return a Boolean
            }
            return tempDir;
        }

        public static void DeleteFileFromDefaultDirectoryForTempFiles(Android.Content.Context context, string fileName)
        {
            var tempDIr = GetDefaultDirectoryForTempFiles(context);
            if (tempDIr != null)
            {
                // The name is joined to the folder path, so a name with separators reaches into
                // subfolders; deleting a file that isn't there returns false and is ignored.
                var fileToDelete = new Java.IO.File(System.IO.Path.Combine(tempDIr.Path, fileName));
                if (fileToDelete != null)
                {
                    fileToDelete.Delete();
                }
            }
        }
        /// <summary>
        /// Works like the temp-folder variant but in a GetDir folder; looking up the folder creates
        /// it if it does not exist yet.
        /// </summary>
        public static void DeleteFileFromCustomDirectory(Android.Content.Context context, string directoryName, string fileName)
        {
            var tempDIr = GetCustomDirectory(context, directoryName);
            if (tempDIr != null)
            {
                var fileToDelete = new Java.IO.File(System.IO.Path.Combine(tempDIr.Path, fileName));
                if (fileToDelete != null)
                {
                    fileToDelete.Delete();
                }
            }
        }

        /// <summary>
        /// Depth-first delete: children go first, and the first failure stops the walk and returns
        /// false, leaving the rest in place; a plain file skips the loop and is deleted directly.
        /// Example: for a/b/c.txt, it deletes c.txt, then b, then a.
        /// </summary>
        public static bool RecursiveDeleteDirectory(Java.IO.File dir)
        {
            if (dir != null && dir.IsDirectory)
            {
                string[] children = dir.List();
                for (int i = 0; i < children.Length; i++)
                {
                    bool success = RecursiveDeleteDirectory(new Java.IO.File(dir, children[i]));
                    if (!success)
                    {
                        return false;
                    }
                }
            }

            return dir.Delete(); // dir is now empty so .delete() it 
        }
    }
}
