/*
 * Shows one ID card full screen in a two-page pager for front and back. Two indicator dots double
 * as page buttons, and a dismiss button finishes the host activity. The card arrives as a JSON
 * string in the arguments, together with the starting page, and is deserialized in OnCreateView.
 * Page 0 is the front and any other position is the back. After setup, the PageSelected handler
 * keeps the card's isFrontSelected flag and the two dots' selected state in step with the visible
 * page. The dot clicks only move the pager.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using static Android.Support.V4.View.ViewPager;
using XamSvg.Shared.Cross;
using Newtonsoft.Json;
using Android.Support.V4.Content;
using Android.Content;
using Android.Graphics;
using XamSvg;
using Android.Graphics.Drawables;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid

{
    public class IDCardFullViewFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Argument keys written by NewInstance and read in OnCreateView.
        /// </summary>
        public const string IDCARDITEM_KEY = "IdCardItem";
        public const string IDCARDPOSITION_KEY = "IdCardPosition";

        ImageView swipeLeftImageView;
        ImageView swipeRightImageView;
        ImageView dismissButtonImageView;
        IDCardViewPager idCardsViewPager;
        IDCardListItem idCardItem;
        IdCardsFullViewFrontBackPagerAdapter idCardAdapter;
        int position;
        float idCardWidth;
        float idCardHeight;

        /// <summary>
        /// Icons tinted warm gray; the two selectors switch between the selected and not-selected
        /// circle according to each dot's selected state.
        /// </summary>
        public SvgBitmapDrawable cardSelectedIcon;
        public SvgBitmapDrawable cardNotSelectedIcon;
        public SvgBitmapDrawable dismissIcon;
        public StateListDrawable swipeSelectorDrawableLeft;
        public StateListDrawable swipeSelectorDrawableRight;

        /// <summary>
        /// The caller passes the card already serialized as JSON, because the bundle stores it as a
        /// string.
        /// </summary>
        public static IDCardFullViewFragment NewInstance(string idCardItem, int position)
        {
            var idCardFragment = new IDCardFullViewFragment { Arguments = new Bundle() };
            idCardFragment.Arguments.PutString(IDCARDITEM_KEY, idCardItem);
            idCardFragment.Arguments.PutInt(IDCARDPOSITION_KEY, position);
            return idCardFragment;
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_full_view_id_card, container, false);

            idCardsViewPager = view.FindViewById<IDCardViewPager>(Resource.Id.id_cards_view_pager);
            swipeLeftImageView = view.FindViewById<ImageView>(Resource.Id.swipe_left);
            swipeRightImageView = view.FindViewById<ImageView>(Resource.Id.swipe_right);
            dismissButtonImageView = view.FindViewById<ImageView>(Resource.Id.dismiss_button);

            DisplayMetrics localMetrics = new DisplayMetrics();
            Activity.WindowManager.DefaultDisplay.GetMetrics(localMetrics);
            float height = localMetrics.HeightPixels;
            float width = localMetrics.WidthPixels;

            // Card width is screen width minus 400 dp. Height is the larger of the ID-1 card ratio
            // (2.125 by 3.375) applied to that width and the screen height minus 100. Example:
            // width 800 gives about 504, so on a 1080-pixel-high screen the height becomes 980.
            idCardWidth = width - DisplayUtils.DpToPixels(400, localMetrics);
            idCardHeight = (float)((idCardWidth * 2.125 / 3.375) < height - 100 ? height - 100 : idCardWidth * 2.125 / 3.375);
                                          
            // The argument must hold JSON for an IDCardListItem, or the fields below are set on a
            // null item.
            idCardItem = JsonConvert.DeserializeObject<IDCardListItem>(Arguments.GetString(IDCARDITEM_KEY));
            position = Arguments.GetInt(IDCARDPOSITION_KEY);

            cardSelectedIcon = SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.icon_circle_selected, (int)0, (int)0, null, true, SvgFillMode.ScaleToFit);
            // SrcAtop paints the tint only over the icon's opaque pixels, recoloring it without
            // filling its background.
            cardSelectedIcon.SetColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.code_warm_gray)), PorterDuff.Mode.SrcAtop);

            cardNotSelectedIcon = SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.icon_circle_not_selected, (int)0, (int)0, null, true, SvgFillMode.ScaleToFit);
            cardNotSelectedIcon.SetColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.code_warm_gray)), PorterDuff.Mode.SrcAtop);

            dismissIcon = SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.cancel, (int)0, (int)0, null, true, SvgFillMode.ScaleToFit);
            dismissIcon.SetColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.code_warm_gray)), PorterDuff.Mode.SrcAtop);

            // Each dot gets its own selector instance, because a drawable keeps the state of the
            // view that shows it.
            swipeSelectorDrawableLeft = DrawableUtils.GenerateSelectorFromDrawablesForSelectedOnly(cardNotSelectedIcon, cardSelectedIcon);
            swipeSelectorDrawableRight = DrawableUtils.GenerateSelectorFromDrawablesForSelectedOnly(cardNotSelectedIcon, cardSelectedIcon);

            swipeLeftImageView.SetImageDrawable(swipeSelectorDrawableLeft);
            swipeRightImageView.SetImageDrawable(swipeSelectorDrawableRight);
            dismissButtonImageView.SetImageDrawable(dismissIcon);

            idCardsViewPager.PageSelected += IdCardsViewPager_PageSelected;
            dismissButtonImageView.Click += DismissButtonImageView_Click;
            swipeLeftImageView.Click += SwipeLeftImageView_Click;
            swipeRightImageView.Click += SwipeRightImageView_Click;

            // Sets the same state the PageSelected handler would, for the starting page.
            if (position == 0)
            {
                idCardItem.isFrontSelected = true;
                swipeLeftImageView.Selected = true;
                swipeRightImageView.Selected = false;
            }
            else
            {
                idCardItem.isFrontSelected = false;
                swipeLeftImageView.Selected = false;
                swipeRightImageView.Selected = true;
            }

            // Sizes are truncated to whole pixels for the adapter.
            idCardAdapter = new IdCardsFullViewFrontBackPagerAdapter(Activity, idCardItem, (int)idCardWidth, (int)idCardHeight);
            idCardsViewPager.Adapter = idCardAdapter;
            // false jumps to the starting page without animating.
            idCardsViewPager.SetCurrentItem(position, false);
            
            return view;
        }

        /// <summary>
        /// Reports the screen view to analytics on every resume.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:id cards:add a card:start", AdobeAnalyticsHelper.TrackStateWithStartEvent(false, "dordedex:health4me:id cards:add a card:start", "id cards", true, "dordedex:health4me:id cards:add a card", 2, "add a card:start"));
        }

        /// <summary>
        /// Page 0 marks the front as selected and lights the left dot; any other page marks the
        /// back and lights the right dot.
        /// </summary>
        void IdCardsViewPager_PageSelected(object sender, PageSelectedEventArgs e)
        {
            if (((IDCardViewPager)sender).CurrentItem == 0)
            {
                idCardItem.isFrontSelected = true;
                swipeLeftImageView.Selected = true;
                swipeRightImageView.Selected = false;
            }
            else
            {
                idCardItem.isFrontSelected = false;
                swipeLeftImageView.Selected = false;
                swipeRightImageView.Selected = true;
            }
        }

        /// <summary>
        /// Page 0 is the front; the change reaches the dots through PageSelected.
        /// </summary>
        void SwipeLeftImageView_Click(object sender, EventArgs e)
        {
            idCardsViewPager.SetCurrentItem(0, true);
        }

        /// <summary>
        /// Page 1 is the back; the change reaches the dots through PageSelected.
        /// </summary>
        void SwipeRightImageView_Click(object sender, EventArgs e)
        {
            idCardsViewPager.SetCurrentItem(1, true);
        }

        /// <summary>
        /// Finishes the whole host activity, not just this fragment.
        /// </summary>
        void DismissButtonImageView_Click(object sender, EventArgs e)
        {
            this.Activity.Finish();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            System.GC.Collect();
        }
    }
}
