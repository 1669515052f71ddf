/*
 * Builds a bottom tab bar whose tab count, titles and icons depend on feature and user-type flags
 * read from the shared configuration, and swaps a child fragment into a content frame whenever a
 * tab is selected. OnCreateView first picks one of four tab sets (2, 3 or 4 tabs), which fills the
 * shared fields PAGE_COUNT, mTabsTitle, pageTitles and mTabsIcons. Only then does it build one
 * custom tab view per position. Tab selection calls back into OnTabSelected, which maps the tab
 * position to a fragment through GetCurrentTabFragment and commits it with ReplaceFragment. The
 * position-to-fragment mapping re-reads the same configuration flags, so it has to stay in step
 * with the tab-set choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using XamSvg;
using XamSvg.Shared.Cross;
using CrossCarrier.Model.Configuration;
using Com.Synevan.Securemessaging.UI.Activity;
using CrossCarrier.Localizations;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.Design.Widget;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Acts as its own tab listener, so only OnTabSelected drives which content fragment is shown;
    /// reselecting or unselecting a tab does nothing.
    /// </summary>
    public class BottomTabsContainerFragment : Android.Support.V4.App.Fragment, TabLayout.IOnTabSelectedListener
    {
        public TabLayout mTabLayout;
        public FrameLayout fragmentContentFrame;
        /// <summary>
        /// Number of tabs built by SetupTabLayout; it is 0 until SetUpInitialValuesBasedOnUserType
        /// assigns it, and it must not exceed the lengths of mTabsTitle, pageTitles and mTabsIcons.
        /// </summary>
        public int PAGE_COUNT;
        public const int PAGE_COUNT_NORMAL = 4;
        public const int PAGE_COUNT_NO_MESSAGES = 3;
        public const int PAGE_COUNT_NO_SEARCH = 3;
        /// <summary>
        /// These title arrays are filled when the fragment instance is constructed, so they use
        /// whatever localization is current at that moment; pageTitles* are used only to detect the
        /// messages tab, while mTabsTitle* supply the visible text.
        /// </summary>
        private string[] pageTitlesNormal =
    {
            Localization.SharedLocalization.GetString("Dashboard_Home"),
            Localization.SharedLocalization.GetString("Dashboard_Search"),
            Localization.SharedLocalization.GetString("Dashboard_Messages"),
            Localization.SharedLocalization.GetString("Dashboard_Contact"),
        };
        private string[] pageTitlesNoSearch =
    {
            Localization.SharedLocalization.GetString("Dashboard_Home"),
            Localization.SharedLocalization.GetString("Dashboard_Messages"),
            Localization.SharedLocalization.GetString("Dashboard_Contact"),
        };

        private string[] pageTitlesNoMessages =
    {
            Localization.SharedLocalization.GetString("Dashboard_Home"),
            Localization.SharedLocalization.GetString("Dashboard_Search"),
            Localization.SharedLocalization.GetString("Dashboard_Contact"),
        };

        private string[] pageTitlesNoSearchNoMessages =
{
            Localization.SharedLocalization.GetString("Dashboard_Home"),
            Localization.SharedLocalization.GetString("Dashboard_Contact"),
        };
        /// <summary>
        /// Points at one of the pageTitles* arrays, chosen together with mTabsTitle so that index i
        /// names the same tab in both.
        /// </summary>
        string[] pageTitles; 
        private string[] mTabsTitleNormal =
                           {
            Localization.SharedLocalization.GetString("Dashboard_Home"),
            Localization.SharedLocalization.GetString("Dashboard_Search"),
            Localization.SharedLocalization.GetString("Dashboard_Messages"),
            Localization.SharedLocalization.GetString("Dashboard_Contact"),
                               };
        private string[] mTabsTitleNoSearch =
                           {
            Localization.SharedLocalization.GetString("Dashboard_Home"),
            Localization.SharedLocalization.GetString("Dashboard_Messages"),
            Localization.SharedLocalization.GetString("Dashboard_Contact"),
                               };

        private string[] mTabsTitleNoSearchNoMessage =
                   {
            Localization.SharedLocalization.GetString("Dashboard_Home"),
            Localization.SharedLocalization.GetString("Dashboard_Contact"),
                         }; 
        private string[] mTabsTitleNoMessages =
                           {
            Localization.SharedLocalization.GetString("Dashboard_Home"),
            Localization.SharedLocalization.GetString("Dashboard_Search"),
            Localization.SharedLocalization.GetString("Dashboard_Contact"),
                               };
        private string[] mTabsTitle;
        private SvgBitmapDrawable myCareImage;
        private SvgBitmapDrawable searchImage;
        private SvgBitmapDrawable messageImage;
        private SvgBitmapDrawable contactImage;
        /// <summary>
        /// Static, so every instance of this fragment shares it; each OnCreateView replaces it with
        /// a fresh list matching the newly chosen tab set.
        /// </summary>
        private static List<SvgBitmapDrawable> mTabsIcons;

        // Inflate the main view 
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragmentBottomTabContainer, container, false);
            // Must run before SetupTabLayout, because GetTabView indexes pageTitles, mTabsTitle
            // and mTabsIcons and the loop bound is PAGE_COUNT.
            SetUpInitialValuesBasedOnUserType();

            mTabLayout = view.FindViewById<TabLayout>(Resource.Id.my_care_tablayout);
            // The listener is registered before any tab exists. TabLayout selects the first tab it
            // is given, and that selection reaches OnTabSelected, so the first page's fragment is
            // loaded without a separate call.
            mTabLayout.AddOnTabSelectedListener(this);

            SetupTabLayout();
            return view;
        }

        // Add tabs to the TabLayout
        private void SetupTabLayout()
        {
            if (mTabLayout != null)
            {  
                // One tab per configured page; position i of each array becomes tab i, which is
                // also the position GetCurrentTabFragment receives later.
                for (int i = 0; i < PAGE_COUNT; i++)
                {
                    mTabLayout.AddTab(mTabLayout.NewTab().SetCustomView(GetTabView(i)));
                }
            }
        }

        // Replace the frame layout with the fragment
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            // Any exception from beginning or committing the transaction is caught and discarded,
            // so the previously shown fragment stays in the frame.
            try
            {
                var tx = ChildFragmentManager.BeginTransaction();
                tx.Replace(Resource.Id.fragment_content_frame, fragment);
                tx.Commit();
            }
            catch (Exception)
            {

            }
        }

        public void SetSelectedState(int selectedIndex)
        {
            // Selecting programmatically fires OnTabSelected just like a tap; selectedIndex is
            // expected to be below PAGE_COUNT.
            mTabLayout.GetTabAt(selectedIndex).Select();
        }

        // Create a tab view with svg image, tab title and matching tab color for the tab
        public View GetTabView(int position)
        {
            // The messages tab gets its own layout only when at least one messaging-type feature
            // is enabled; otherwise every position uses the default layout below.
            if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsSecureMessagingOn() ||
                  CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() ||
                  CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
            {
                // Compares against the literal "Messages" rather than the localized title, so the
                // special view is used only when the entry in pageTitles equals that exact string.
                if (pageTitles[position] == "Messages")
                {
                    return GetSecureMessagingTabView();
                }
            }
            View v = Activity.LayoutInflater.Inflate(Resource.Layout.MainTabsDefaultView, null);
            LinearLayout rootView = (LinearLayout)v.FindViewById(Resource.Id.tabRoot);
            // The tab root gets a generated rectangle background built from white and light gray.
            rootView.Background = DrawableUtils.GenerateSolidRectangleBackground((int)Color.White, (int)Color.LightGray, 0, 1);
            TextView tabTitle = (TextView)v.FindViewById(Resource.Id.tab_title);
            tabTitle.Text = mTabsTitle[position];
            // Text colour comes from a selector between the app's background colour and the brand
            // primary colour, so the selected tab is tinted differently.
            tabTitle.SetTextColor(DrawableUtils.GenerateTextSelectorFromColorsForBottomTabs(ContextCompat.GetColor(Activity, Resource.Color.background), (int)BrandManager.GetPrimaryColor()));
            // Each icon is wrapped so its selected state uses the brand primary colour;
            // mTabsIcons[position] must exist, which the list sizes chosen alongside PAGE_COUNT
            // ensure.
            v.FindViewById<ImageView>(Resource.Id.tabIconImageView).SetImageDrawable(new SelectedEffectStateListDrawable(mTabsIcons[position], (int)BrandManager.GetPrimaryColor()));
            return v;
        }

        // Set up the Secure Messaging tab view 
        public View GetSecureMessagingTabView()
        {
            View v = Activity.LayoutInflater.Inflate(Resource.Layout.SecureMessagingTabView, null);
            // Reloads the message icon and overwrites the messageImage field; the title text is
            // not set here and comes from the SecureMessagingTabView layout.
            messageImage = SvgFactory.GetDrawable(Resources, Resource.Raw.secure_messages, 0, 0, null, true, SvgFillMode.Overlay);
            v.FindViewById<ImageView>(Resource.Id.tabIconImageView).SetImageDrawable(new SelectedEffectStateListDrawable(messageImage, (int)BrandManager.GetPrimaryColor()));
            TextView textView = (TextView)v.FindViewById(Resource.Id.tab_title);
            textView.SetTextColor(DrawableUtils.GenerateTextSelectorFromColorsForBottomTabs(ContextCompat.GetColor(Activity, Resource.Color.background), (int)BrandManager.GetPrimaryColor()));
            return v;
        }

        // Create the fragment for the messages tab
        private Android.Support.V4.App.Fragment SetupSecureMessagingFragment()
        {
            Android.Support.V4.App.Fragment result = null;
            // Secure messaging takes precedence over notifications or managed preferences; with
            // none of these flags, a fragment for the no-messaging case is returned.
            if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsSecureMessagingOn())
            {
                result = new CCSecureMessagingInboxFragment();
                // The hosting activity must implement ISecureMessagingActivity whenever secure
                // messaging is on; otherwise this cast throws InvalidCastException.
                ISecureMessagingActivity activity = (ISecureMessagingActivity)Activity;
                ((CCSecureMessagingInboxFragment)result).Client = activity.Client;
            }
            else if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() || CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
            {
                result = new NonSecureNotificationFragment();
            }
            else
            {
                result = new CCNoSecureMessagingFragment();
            }
            return result;
        }

        // Set initial values based on user type
        private void SetUpInitialValuesBasedOnUserType()
        {
            // All four icons are loaded each time, even if the chosen tab set leaves some out.
            myCareImage = SvgFactory.GetDrawable(Resources, Resource.Raw.my_care, 0, 0, null, true, SvgFillMode.Overlay);
            searchImage = SvgFactory.GetDrawable(Resources, Resource.Raw.search, 0, 0, null, true, SvgFillMode.Overlay);
            messageImage = SvgFactory.GetDrawable(Resources, Resource.Raw.secure_messages, 0, 0, null, true, SvgFillMode.Overlay);
            contactImage = SvgFactory.GetDrawable(Resources, Resource.Raw.contact, 0, 0, null, true, SvgFillMode.Overlay);
            // Since && binds tighter than ||, this reads as (secure messaging, search and
            // IsNotCandSAndDorlezoUser) or (CandS user, search and recommended care) or
            // (notifications and search) or (managed preference and search); any of these gives
            // the four-tab set.
            if (Model.Configuration.Configuration.SharedConfiguration.IsSecureMessagingOn() &&
                Model.Configuration.Configuration.SharedConfiguration.IsSearchOn() &&
                Model.Configuration.Configuration.SharedConfiguration.IsNotCandSAndDorlezoUser() ||
                (Model.Configuration.Configuration.SharedConfiguration.IsCandSUser() &&
                 Model.Configuration.Configuration.SharedConfiguration.IsSearchOn() &&
                 Model.Configuration.Configuration.SharedConfiguration.IsViewRecommendedCareOn()) ||
                (Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() &&
                 Model.Configuration.Configuration.SharedConfiguration.IsSearchOn() ||
                 Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn() &&
                 Model.Configuration.Configuration.SharedConfiguration.IsSearchOn()))
            {
                mTabsIcons = new List<SvgBitmapDrawable>() { myCareImage, searchImage, messageImage, contactImage };
                PAGE_COUNT = PAGE_COUNT_NORMAL;
                mTabsTitle = mTabsTitleNormal;
                pageTitles = pageTitlesNormal;
            }
            else if (Model.Configuration.Configuration.SharedConfiguration.IsSecureMessagingOn() &&
                     !Model.Configuration.Configuration.SharedConfiguration.IsSearchOn() &&
                     Model.Configuration.Configuration.SharedConfiguration.IsNotCandSAndDorlezoUser() ||
                     (Model.Configuration.Configuration.SharedConfiguration.IsCandSUser() &&
                      !Model.Configuration.Configuration.SharedConfiguration.IsSearchOn()) ||
                     (Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() &&
                      !Model.Configuration.Configuration.SharedConfiguration.IsSearchOn() ||
                      Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn() &&
                      !Model.Configuration.Configuration.SharedConfiguration.IsSearchOn()))
            {
                mTabsIcons = new List<SvgBitmapDrawable>() { myCareImage, messageImage, contactImage };
                PAGE_COUNT = PAGE_COUNT_NO_SEARCH;
                mTabsTitle = mTabsTitleNoSearch;
                pageTitles = pageTitlesNoSearch;
            }
            else if (Model.Configuration.Configuration.SharedConfiguration.SearchFeatures.Count == 0 ||
                     !Model.Configuration.Configuration.SharedConfiguration.IsSearchOn())
            {
                mTabsIcons = new List<SvgBitmapDrawable>() { myCareImage, contactImage };
                mTabsTitle = mTabsTitleNoSearchNoMessage;
                PAGE_COUNT = 2;
                pageTitles = pageTitlesNoSearchNoMessages;
            }
            else
            {
                mTabsIcons = new List<SvgBitmapDrawable>() { myCareImage, searchImage, contactImage }; 
                PAGE_COUNT = PAGE_COUNT_NO_MESSAGES;
                mTabsTitle = mTabsTitleNoMessages;
                pageTitles = pageTitlesNoMessages;
            }
        }

        // Return the fragment for the tab at the given position
        private Android.Support.V4.App.Fragment GetCurrentTabFragment(int position)
        {
            // Each call builds a new fragment instance; a null result tells OnTabSelected to leave
            // the current content in place.
            switch (position)
            {
                case 0:
                    return new DashboardFragment();
                case 1:
                    // Position 1 is Search only when search is on and has features; otherwise the
                    // second tab is treated as the messages or contact page.
                    if (Model.Configuration.Configuration.SharedConfiguration.IsSearchOn() &&
                        Model.Configuration.Configuration.SharedConfiguration.SearchFeatures.Count > 0)
                    {
                        return new MainSearchFragment() { SearchFeatures = Model.Configuration.Configuration.SharedConfiguration.SearchFeatures };
                    }
                    else
                    {
                        if (Model.Configuration.Configuration.SharedConfiguration.IsSecureMessagingOn() ||
                    Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() ||
                    Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
                        {
                            // CandS users do not get the messaging fragment here even when a
                            // messaging flag is on; they fall through to the recommended-care
                            // check.
                            if (!Model.Configuration.Configuration.SharedConfiguration.IsCandSUser())
                            {
                                return SetupSecureMessagingFragment();
                            }
                        }
                        // Note that this checks IsCandSRecommendedCareOn, while the tab-set choice
                        // above checks IsViewRecommendedCareOn.
                        if (Model.Configuration.Configuration.SharedConfiguration.IsCandSRecommendedCareOn())
                        {
                            return new GapsInCareNotificationFragment();
                        }
                        else
                        {
                            return new ContactFragment();
                        }
                    }
                case 2:
                    // With search present, position 2 is the third of four tabs and is resolved
                    // the same way position 1 is when search is absent.
                    if (Model.Configuration.Configuration.SharedConfiguration.IsSearchOn() &&
                        Model.Configuration.Configuration.SharedConfiguration.SearchFeatures.Count > 0)
                    {
                        if (Model.Configuration.Configuration.SharedConfiguration.IsSecureMessagingOn() ||
                            Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() ||
                            Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
                        {
                            if (!Model.Configuration.Configuration.SharedConfiguration.IsCandSUser())
                            {
                                return SetupSecureMessagingFragment();
                            }
                        }
                        if (Model.Configuration.Configuration.SharedConfiguration.IsCandSRecommendedCareOn())
                        {
                            return new GapsInCareNotificationFragment();
                        }
                        else
                        {
                            return new ContactFragment();
                        }
                    }
                    else
                    {
                        // Without search, position 2 is the last tab (Contact) whenever any
                        // messaging flag is on or the user is CandS; with none of these it returns
                        // null.
                        if (!Model.Configuration.Configuration.SharedConfiguration.IsSecureMessagingOn() &&
                            !Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() &&
                            !Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn() && !Model.Configuration.Configuration.SharedConfiguration.IsCandSUser())
                        {
                            return null;
                        }
                        else
                        {
                            return new ContactFragment();
                        }
                    }
                case 3:
                    // Position 3 exists only in the four-tab set, whose last tab is Contact; this
                    // gives null under the same all-off condition as the no-search branch of
                    // position 2.
                    if (!Model.Configuration.Configuration.SharedConfiguration.IsSecureMessagingOn() &&
                        !Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() &&
                        !Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn() && !Model.Configuration.Configuration.SharedConfiguration.IsCandSUser())
                    {
                        return null;
                    }
                    else
                    {
                        return new ContactFragment();
                    }
                // Positions beyond 3 have no page.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reselecting the current tab keeps the fragment already shown; nothing is rebuilt.
        /// </summary>
        public void OnTabReselected(TabLayout.Tab tab)
        {

        }

        // Show the fragment of the selected tab
        public void OnTabSelected(TabLayout.Tab tab)
        {
            // Skips the swap while the activity is finishing, since a fragment transaction then
            // may not apply. The first call here only tests for null and its fragment is
            // discarded.
            if (!Activity.IsFinishing && GetCurrentTabFragment(tab.Position) != null)
            {
                // A second, new fragment from GetCurrentTabFragment is the one actually committed.
                ReplaceFragment(GetCurrentTabFragment(tab.Position));
            }
        }

        /// <summary>
        /// Nothing is torn down here; ReplaceFragment's replace removes the old fragment when the
        /// next tab is selected.
        /// </summary>
        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }
    }
}
