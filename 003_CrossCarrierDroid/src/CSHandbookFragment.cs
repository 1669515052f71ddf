/*
 * Lists plan documents for the member and opens a chosen one in an in-app web view. On each start
 * it shows a loading dialog. When evidence-of-coverage is enabled in configuration, it first asks
 * the coverage service for English and Spanish document paths for each plan. When that feature is
 * off, or when the coverage request reports failure, it asks the SSO service for handbook links
 * instead. Both paths turn their results into HandbookOrEvidence entries in the shared
 * handBookOrEvidences list and pass it to LoadHandbookLinks, which fills the container, or shows a
 * generic portal link when the list is empty. Failures show an alert that closes the screen, and
 * an invalid session is handed to MainApp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Model.SSO;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
    public class CSHandbookFragment : Fragment
    {
        /// <summary>
        /// Resolved when the fragment is constructed; only the handbook request uses it, with a
        /// search key passed in by the caller.
        /// </summary>
        private ISSOService ssoSvc = App.Resolve<ISSOService>();

        LinearLayout handbookContainer;
        Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        /// <summary>
        /// Replaced on each coverage request. The handbook request makes its own local token source
        /// with the same name, and its error callback checks that local one.
        /// </summary>
        System.Threading.CancellationTokenSource CTS;
        IEvidenceOfCoverageService evidenceOfCoverageSvc;
        Android.App.AlertDialog Dialog_Alert;
        TextView noDataToDisplayTextView;

        /// <summary>
        /// Holds the last coverage payload; the success callback builds links from it.
        /// </summary>
        EvidenceOfCoverage evidenceOfCoverageData = null;
        /// <summary>
        /// Rebuilt from scratch by whichever request succeeds, then handed to LoadHandbookLinks.
        /// </summary>
        List<HandbookOrEvidence> handBookOrEvidences;
        private List<HandBooks> mCoverageAndHandbooksList;

        /// <summary>
        /// Titles the toolbar before any data arrives. It uses the same configuration switch that
        /// later picks the request and the title LoadHandbookLinks sets again.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            String menuTitle = string.Empty;
            if (Configuration.SharedConfiguration.IsEvidenceOfCoverageOn())
            {
                menuTitle = "Evidence Of Coverage";
            }
            else
            {
                menuTitle = "Member Handbook";
            }

            // The title is only set when the host is the toolbar activity; any other host keeps
            // its own title.
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(menuTitle);
            }
            // Has a custom menu
            SetHasOptionsMenu(true);

            // The screen view is recorded once per fragment creation, not on each reload.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:member handbook:view", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:member handbook:view"));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.FragmentCSHandbook, container, false);
            handbookContainer = (LinearLayout)rootView.FindViewById(Resource.Id.fragmentHandbook_handbookContainer);
            noDataToDisplayTextView = (TextView)rootView.FindViewById(Resource.Id.fragCSHandbook_noDataToDisplayTextView);
            // The empty-state text is filled in here, but only LoadHandbookLinks switches its
            // visibility.
            noDataToDisplayTextView.Text = Localization.SharedLocalization.GetString("Notification_NoMessages");
            return rootView;
        }

        /// <summary>
        /// Runs on every start, so the list is fetched again each time the screen comes back to the
        /// foreground, for example after the web view closes. If the coverage request reports
        /// success, the handbook request is skipped. Otherwise, whether the feature is off or
        /// coverage failed, the SSO handbook request runs with key CSMHEOC.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();
            try
            {
                // show loading indicator
                loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, "loading..");
                // The request path that finishes dismisses the dialog. An exception thrown before
                // that is caught below, which closes the dialog.
                loadingIndicatorDialog.Show();
                if (Configuration.SharedConfiguration.IsEvidenceOfCoverageOn() && await GetEvidenceOfCoverageService())
                {
                    loadingIndicatorDialog.Dismiss();
                    return;
                }
                // Not awaited, because the method is async void: OnStart returns while the request
                // is in flight, and the request's callbacks dismiss the dialog.
                GetEvidenceOfCoverageAndHandbook("CSMHEOC");
            }
            catch (Exception ex)
            {
                // Only closes the dialog; the screen stays empty with no alert.
                if ((loadingIndicatorDialog != null) && (loadingIndicatorDialog.IsShowing))
                {
                    loadingIndicatorDialog.Dismiss();
                }
            }
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnStop()
        {
            base.OnStop();
        }

        public override void OnDestroy()
        {
            // A dialog still showing when its activity goes away leaks its window, so both dialogs
            // are dismissed and their references dropped.
            if ((loadingIndicatorDialog != null) && (loadingIndicatorDialog.IsShowing))
            {
                loadingIndicatorDialog.Dismiss();
            }
            loadingIndicatorDialog = null;

            if ((Dialog_Alert != null) && (Dialog_Alert.IsShowing))
            {
                Dialog_Alert.Dismiss();
            }
            Dialog_Alert = null;
            base.OnDestroy();
        }
        // get evidenceOfCoverageHandbook endpoint service
        public async void GetEvidenceOfCoverageAndHandbook(string searchKey)
        {
            // Requests an SSO response for the given search key; its payload carries the handbook
            // list.
            var CTS = new System.Threading.CancellationTokenSource();
            var ssoResponse = await ssoSvc.GetSSOTokenAsync(CTS.Token, searchKey);
            // The await can finish after the fragment is detached; with no activity there is
            // nowhere to show results or alerts.
            if (Activity == null)
            {
                return;
            }


            ssoResponse.OnSuccess(response =>
            {
                if ((response != null) && (response.data != null) && (response.data.Count > 0))

                {
                    handBookOrEvidences = new List<HandbookOrEvidence>();
                    string url = "http://docs.google.com/gview?embedded=true&url=";


                    // Only the first data entry's handbooks are used. Each becomes a link with no
                    // language label, and its link is prefixed with the embedded document-viewer
                    // query so the web view can render the file.
                    foreach (HandBooks handbook in response.data[0].Handbooks)
                    {
                        HandbookOrEvidence item = new HandbookOrEvidence(handbook.title, "", url + handbook.link);
                        handBookOrEvidences.Add(item);
                    }

                    LoadHandbookLinks(handBookOrEvidences);

                    if ((loadingIndicatorDialog != null) && (loadingIndicatorDialog.IsShowing))
                    {
                        loadingIndicatorDialog.Dismiss();
                    }
                }
                else
                {
                    // Missing or empty data is treated like a failure: the alert's OK button
                    // finishes the activity.
                    ShowAlert(Activity, "Error",
                        "We were unable to reach this service at this time. Please try again later.",
                        "OK", DismissAlertAndGoBack);

                    if ((loadingIndicatorDialog != null) && (loadingIndicatorDialog.IsShowing))
                    {
                        loadingIndicatorDialog.Dismiss();
                    }
                }

            }).OnInvalidSession(() =>
            {
                MainApp.Me.HandleSessionExpired(Activity);
            }).OnError(obj =>
            {
                // No error alert is shown once this token source has been cancelled.
                if (!CTS.IsCancellationRequested)
                {
                    ShowAlert(Activity, "Error",
                    "We were unable to reach this service at this time. Please try again later.",
                    "OK", DismissAlertAndGoBack);

                    if ((loadingIndicatorDialog != null) && (loadingIndicatorDialog.IsShowing))
                    {
                        loadingIndicatorDialog.Dismiss();
                    }
                }
            });
        }

        // calls the endpoint service to get EvidenceOfCoverage
        private async Task<bool> GetEvidenceOfCoverageService()
        {
            // Resolved on every call, not at construction.
            evidenceOfCoverageSvc = App.Resolve<IEvidenceOfCoverageService>();
            // Starts true and is cleared only by the error callback or a thrown exception. Success
            // with null data and an invalid session both leave it true, so OnStart then skips the
            // handbook request. This holds only if the callbacks run before the method returns.
            bool returnValue = true;
            
            CTS = null;
            CTS = new System.Threading.CancellationTokenSource();

            var apiCallResponse = await evidenceOfCoverageSvc.GetEvidenceOfCoverage();
            try
            {
                apiCallResponse.OnSuccess(data =>
                                            {
                                                evidenceOfCoverageData = apiCallResponse.Data;
                                                // With null data no links are built, yet the result
                                                // stays true and the container keeps whatever it
                                                // showed before.
                                                if (evidenceOfCoverageData != null)

                                                {
                                                    handBookOrEvidences = new List<HandbookOrEvidence>();
                                                    string url = "http://docs.google.com/gview?embedded=true&url=";



                                                    foreach (Body item in evidenceOfCoverageData.body)
                                                    {
                                                        string planName = item.planName;
                                                        string oldString = "\\u2122";
                                                        if (planName.Contains(oldString))
                                                        {
                                                            planName = planName.Replace(oldString, "™");
                                                        }
                                                        // Each plan yields one link per document path
                                                        // present. A plan with both paths gives two entries
                                                        // with the same title, labelled English and Español;
                                                        // a plan with neither gives none. Three plans, two
                                                        // with both paths and one with English only, give
                                                        // five links.
                                                        if (item.evidenceOfCoverageEngPath != null)

                                                        {
                                                            HandbookOrEvidence EvidenceOfCoverage_ENG = new HandbookOrEvidence(planName, "English", url + item.evidenceOfCoverageEngPath);
                                                            handBookOrEvidences.Add(EvidenceOfCoverage_ENG);
                                                        }
                                                        if (item.evidenceOfCoverageSpPath != null)
                                                        {
                                                            HandbookOrEvidence EvidenceOfCoverage_Spanish = new HandbookOrEvidence(planName, "Español", url + item.evidenceOfCoverageSpPath);
                                                            handBookOrEvidences.Add(EvidenceOfCoverage_Spanish);
                                                        }
                                                    }

                                                    LoadHandbookLinks(handBookOrEvidences);
                                                }
                                                returnValue = true;
                                            }).OnInvalidSession(() =>
                                            {
                                                MainApp.Me.HandleSessionExpired(Activity);
                                            }).OnError(ex =>
                                            {
                                                returnValue = false;
                                            });
            }
            catch (Exception ex)
            {
                returnValue = false;
            }
            return returnValue;
        }


        /// <summary>
        /// Rebuilds the link views in handbookContainer from scratch; a null list is treated as
        /// empty.
        /// </summary>
        private void LoadHandbookLinks(List<HandbookOrEvidence> handBookOrEvidences)
        {

            List<HandbookOrEvidence> handbooks;

            if ((handBookOrEvidences != null) && (handBookOrEvidences.Count > 0))
            {
                handbooks = handBookOrEvidences;
            }
            else
            {
                handbooks = new List<HandbookOrEvidence>();
            }

            // The title is set again here so it matches the list after each reload.
            if (Configuration.SharedConfiguration.IsEvidenceOfCoverageOn())
            {
                if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Evidence Of Coverage");
                }
            }
            else
            {
                if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Member Handbook");
                }
            }


            // Clearing first keeps repeated loads, one on every start, from stacking duplicate
            // link views.
            handbookContainer.RemoveAllViews();

            // Without an activity no inflater is available, so the method stops after clearing.
            if (Activity == null)
            {
                return;
            }

            LayoutInflater li = (LayoutInflater)Activity.GetSystemService(Context.LayoutInflaterService);

            // Build the links
            if ((handbooks == null) || (handbooks.Count == 0))
            {
                // Empty state: a single generic portal link is shown together with the no-data
                // text. Its click goes to LinkTextButton_Click, which opens the portal in an
                // external app rather than the in-app web view.
                HandbookOrEvidence genericLink = new HandbookOrEvidence();
                genericLink.Title = "http://www.memberportal.example/plan";
                genericLink.URL = "http://www.memberportal.example/plan";
                genericLink.Language = "";
                handbooks.Add(genericLink);

                var lp = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
                // The margins convert 10 dp to pixels with rounding. At density 2.0, 10*2+0.5 =
                // 20.5 truncates to 20 px; at density 1.5 it gives 15 px. They are applied only on
                // this empty path.
                var scale = Resources.DisplayMetrics.Density;

                // Spacing and padding
                lp.BottomMargin += (int)(10 * scale + 0.5f);
                lp.TopMargin += (int)(10 * scale + 0.5f);
                handbookContainer.LayoutParameters = lp;

                HandbookLinkView linkView = li.Inflate(Resource.Layout.CustomHandbookView, null) as HandbookLinkView;
                linkView.SetHandbook(genericLink);
                linkView.Click += LinkTextButton_Click;

                handbookContainer.AddView(linkView);
                noDataToDisplayTextView.Visibility = ViewStates.Visible;
                return;
            }

            // Non-empty list: the no-data text is hidden and one view is added per entry, each
            // opening its own URL in the in-app web view.
            noDataToDisplayTextView.Visibility = ViewStates.Gone;

            foreach (HandbookOrEvidence handbook in handbooks)
            {
                HandbookLinkView linkView = li.Inflate(Resource.Layout.CustomHandbookView, null) as HandbookLinkView;
                linkView.SetHandbook(handbook);
                linkView.Click += HandbookButtonClicked;

                handbookContainer.AddView(linkView);
            }
        }

        /// <summary>
        /// Receives the Home (up) arrow because OnCreate enables the options menu. Home acts as
        /// back, and every item still reaches the base handler.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Activity.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
            
        void HandbookButtonClicked(object sender, EventArgs args)
        {
            // The sender is the view that SetHandbook filled; its entry's title and
            // viewer-prefixed URL go to the web view activity as extras.
            HandbookLinkView linkView = sender as HandbookLinkView;

            Intent intent = new Intent(Activity, typeof(BasicWebViewActivity));
            intent.PutExtra("title", linkView.GetHandbook().Title);
            intent.PutExtra("url", linkView.GetHandbook().URL);
            StartActivity(intent);
        }


        /// <summary>
        /// Ignores the tapped view and opens the fixed portal address in whatever app handles it.
        /// Any failure to start, such as no app to handle it, is swallowed.
        /// </summary>
        async void LinkTextButton_Click(object sender, EventArgs e)
        {
            try
            {
                Intent browserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.memberportal.example/plan"));
                StartActivity(browserIntent);
            }
            catch (Exception ex)
            {
                // do nothing
            }

        }

        /// <summary>
        /// Keeps the created dialog in Dialog_Alert so DismissAlertAndGoBack and OnDestroy can
        /// close it; each later call replaces the reference.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText = null, Action negativeButtonClicked = null)
        {
            Android.App.AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            Dialog_Alert = builder.Create();
            Dialog_Alert.Show();
        }
        /// <summary>
        /// Used as the OK action of error alerts: it closes the alert and finishes the host
        /// activity, leaving the handbook screen.
        /// </summary>
        private void DismissAlertAndGoBack()
        {
            if ((Dialog_Alert != null) && (Dialog_Alert.IsShowing))
            {
                Dialog_Alert.Dismiss();
            }
            Activity.Finish();
        }
        private void DismissAlert()
        {
            if ((Dialog_Alert != null) && (Dialog_Alert.IsShowing))
            {
                Dialog_Alert.Dismiss();
            }
        }
    }
}
