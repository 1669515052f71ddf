/*
 * Builds the pages and custom tab headers for a bottom tab bar with four tabs (home, search,
 * messages, contact) when secure messaging or notifications are on in the shared configuration,
 * and three tabs otherwise. The constructor calls SetUpInitialValuesBasedOnUserType, which loads
 * the SVG icons and picks the matching title array, icon list and PAGE_COUNT. Count and GetTabView
 * read those choices, so they stay in step only if that setup has run. GetItem maps each position
 * to a fragment by checking the same configuration flags again. The messages header is built
 * separately by GetSecureMessagingTabView.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;

using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using Newtonsoft.Json;
using XamSvg;
using XamSvg.Shared.Cross;

namespace CrossCarrier.Droid
{
	public class BottomTabsPagerAdapter : FragmentStatePagerAdapter
	{
		private Context context;
		/// <summary>
		/// Set once by SetUpInitialValuesBasedOnUserType and returned by Count; it is either
		/// PAGE_COUNT_NORMAL or PAGE_COUNT_NO_MESSAGES.
		/// </summary>
		public int PAGE_COUNT;
		/// <summary>
		/// Localized when the adapter is created; the order (home, search, messages, contact) must
		/// match the icon list and the positions in GetItem.
		/// </summary>
		private string [] mTabsTitleNormal = new string[]{
			Localization.SharedLocalization.GetString ("Dashboard_Home"),
			Localization.SharedLocalization.GetString ("Dashboard_Search"),
			Localization.SharedLocalization.GetString ("Dashboard_Messages"),
			Localization.SharedLocalization.GetString ("Dashboard_Contact")
		};

		private string [] mTabsTitleNoMessages = new string[]{
			Localization.SharedLocalization.GetString ("Dashboard_Home"),
			Localization.SharedLocalization.GetString ("Dashboard_Search"),
			Localization.SharedLocalization.GetString ("Dashboard_Contact")
		};

		private string [] mTabsTitle;

		public const int PAGE_COUNT_NORMAL = 4;
		public const int PAGE_COUNT_NO_MESSAGES = 3;

		private SvgBitmapDrawable myCareImage;
		private SvgBitmapDrawable searchImage;
		private SvgBitmapDrawable messageImage;
		private SvgBitmapDrawable contactImage;

		/// <summary>
		/// Static, so every adapter instance shares one list, and constructing a new adapter
		/// replaces it for all of them.
		/// </summary>
		private static List<SvgBitmapDrawable> mTabsIcons;

		public BottomTabsPagerAdapter (Android.Support.V4.App.FragmentManager fm, Context inContext) : base (fm)
		{
			context = inContext;
			SetUpInitialValuesBasedOnUserType ();
		}

		public View GetTabView (int position)
		{

			// When the messages tab exists, position 2 gets its own layout, so mTabsTitle[2] and
			// mTabsIcons[2] are not used for that header.
			if (Configuration.SharedConfiguration.IsSecureMessagingOn () || (Configuration.SharedConfiguration.IsNotificationsOn ()))
			{
				if (position == 2)
				{
					return GetSecureMessagingTabView ();
				}
			}

			View view = ((LayoutInflater)context.GetSystemService (Context.LayoutInflaterService)).Inflate (Resource.Layout.PagerTabHeaderLayout, null);

			view.FindViewById<LinearLayout>(Resource.Id.pagerHeaderLinearLayout).Background = DrawableUtils.GenerateSolidRectangleBackground(Color.White, Color.LightGray, 0, 1);

			TextView tabTitle = (TextView)view.FindViewById (Resource.Id.tv_headerTitle);
			// Position indexes the chosen title array, so it must be below PAGE_COUNT; in the
			// three-tab mode position 2 gives the contact title.
			tabTitle.Text = mTabsTitle [position];
			tabTitle.SetTextColor (DrawableUtils.GenerateTextSelectorFromColorsForBottomTabs (ContextCompat.GetColor (context, Resource.Color.xam_dark_gray), (int)BrandManager.GetPrimaryColor ()));

			ImageView tabIcon = view.FindViewById<ImageView> (Resource.Id.postIconAddImageView);

			// Uses the icon at the same position and passes the brand primary color to the state
			// drawable.
			tabIcon.SetImageDrawable (new SelectedEffectStateListDrawable (mTabsIcons[position], (int)BrandManager.GetPrimaryColor()));

			return view;
		}

		public View GetSecureMessagingTabView ()
		{
			View view = ((LayoutInflater)context.GetSystemService (Context.LayoutInflaterService)).Inflate (Resource.Layout.SecureMessagesTabHeaderLayout, null);
			// Loads a fresh envelope drawable on each call and overwrites the messageImage field
			// that setup also fills.
			messageImage = SvgFactory.GetDrawable (context.Resources, Resource.Raw.Mail_Envelope_1x, 0, 0, null, true, SvgFillMode.SrcIn);
			ImageView tabIcon = view.FindViewById<ImageView> (Resource.Id.postIconAddImageView);
			tabIcon.SetImageDrawable (new SelectedEffectStateListDrawable (messageImage, (int)BrandManager.GetPrimaryColor ()));

			TextView tabTitle = (TextView)view.FindViewById (Resource.Id.tv_headerTitle);
			tabTitle.SetTextColor (DrawableUtils.GenerateTextSelectorFromColorsForBottomTabs (ContextCompat.GetColor (context, Resource.Color.xam_dark_gray), (int)BrandManager.GetPrimaryColor ()));

			return view;
		}

		public override int Count
		{
			get
			{
				return PAGE_COUNT;
			}
		}

		public override Android.Support.V4.App.Fragment GetItem (int position)
		{
			// Positions follow the title order: 0 home, 1 search, then messages and contact or
			// contact alone.
			switch (position) {
			case 0:
				return new DashboardFragment ();
			case 1:
				
				var mainSearchFragment = new MainSearchFragment ();
				mainSearchFragment.SearchFeatures = Configuration.SharedConfiguration.SearchFeatures;

				return mainSearchFragment;

			case 2:
				// With either flag on and a non-CandS user, position 2 is the secure messaging
				// inbox when secure messaging is on, and the notification list when only
				// notifications are on.
				if (Configuration.SharedConfiguration.IsSecureMessagingOn () || (Configuration.SharedConfiguration.IsNotificationsOn ()))
				{
					if (!Configuration.SharedConfiguration.IsCandSUser ())
					{
						if (Configuration.SharedConfiguration.IsSecureMessagingOn ())
						{
							return SetupSecureMessagingFragment ();
						}
						else
						{
							return new NonSecureNotificationFragment ();
						}
					}
				}

				// Reached when both flags are off or the user is a CandS user; CandS users get the
				// notification list and everyone else gets contact.
				if (Configuration.SharedConfiguration.IsCandSUser ())
				{
					return new NonSecureNotificationFragment ();
				}
				else
				{
					return new ContactFragment ();
				}
			case 3:
				
				// In the three-tab mode Count is 3, so this position is only reached in the
				// four-tab mode, where it is contact.
				if (!Configuration.SharedConfiguration.IsSecureMessagingOn () && !Configuration.SharedConfiguration.IsNotificationsOn ())
				{
					return null;
				}
				return new ContactFragment ();
			default:
				return null;
			}
		}

		private Android.Support.V4.App.Fragment SetupSecureMessagingFragment ()
		{
			Android.Support.V4.App.Fragment secureFragment = null;

			if (Configuration.SharedConfiguration.IsSecureMessagingOn ())
			{
				secureFragment = new CCSecureMessagingInboxFragment () as Android.Support.V4.App.Fragment;
				// The context given to the constructor must implement ISecureMessagingActivity, or
				// this cast throws InvalidCastException; the inbox takes its Client from that
				// activity.
				var activity = (Com.Synevan.Securemessaging.UI.Activity.ISecureMessagingActivity)context;
				(secureFragment as CCSecureMessagingInboxFragment).Client = activity.Client;
			}
			else if (Configuration.SharedConfiguration.IsNotificationsOn ())
			{
				secureFragment = new NonSecureNotificationFragment ();
			}
			else
			{
				secureFragment = new CCNoSecureMessagingFragment ();
			}

			return secureFragment;
		}

		/// <summary>
		/// Always loads all four icons, then picks the four-entry or three-entry icon list, title
		/// array and page count from the two configuration flags.
		/// </summary>
		private void SetUpInitialValuesBasedOnUserType ()
		{

			myCareImage = SvgFactory.GetDrawable (context.Resources, Resource.Raw.Home_Tab_1x, 0, 0, null, true, SvgFillMode.SrcIn);
			searchImage = SvgFactory.GetDrawable (context.Resources, Resource.Raw.Search_1x, 0, 0, null, true, SvgFillMode.SrcIn);
			messageImage = SvgFactory.GetDrawable (context.Resources, Resource.Raw.Mail_Envelope_1x, 0, 0, null, true, SvgFillMode.SrcIn);
			contactImage = SvgFactory.GetDrawable (context.Resources, Resource.Raw.Contact_1x, 0, 0, null, true, SvgFillMode.SrcIn);

			if (Configuration.SharedConfiguration.IsSecureMessagingOn () || (Configuration.SharedConfiguration.IsNotificationsOn ()))
			{
				mTabsIcons = new List<SvgBitmapDrawable> (){ myCareImage, searchImage, messageImage, contactImage };
				PAGE_COUNT = PAGE_COUNT_NORMAL;
				mTabsTitle = mTabsTitleNormal;
			}
			else
			{
				mTabsIcons = new List<SvgBitmapDrawable> (){ myCareImage, searchImage, contactImage };
				PAGE_COUNT = PAGE_COUNT_NO_MESSAGES;
				mTabsTitle = mTabsTitleNoMessages;
			}
		}
	}
}
