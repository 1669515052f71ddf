/*
 * Shows a list of ID cards as swipeable pages, one ImageView per card, each displaying that card's
 * front image loaded from its file location. The ViewPager calls InstantiateItem and DestroyItem
 * as pages scroll in and out, and both calls share the single bitmap field. GetItemPosition marks
 * every page stale, so after UpdateIdCardList swaps the list and the data set is reported changed,
 * all pages are rebuilt from the new list.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public class IdCardViewPagerAdapter : PagerAdapter
    {
        readonly Context context;
        List<TestIdCard> idCardList;
        /// <summary>
        /// Holds only the most recently loaded image, because each SetBitmap overwrites it; it does
        /// not track the bitmap of any particular page.
        /// </summary>
        Bitmap bitmap;

        public IdCardViewPagerAdapter(Context context, List<TestIdCard> idCardList)
        {
            this.context = context;
            this.idCardList = idCardList;
        }

        public override int Count
        {
            get
            {
                return idCardList.Count;
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
        {
            return view == (ImageView)objectValue;
        }

        /// <summary>
        /// -2 is PagerAdapter.POSITION_NONE, so the pager treats every existing page as gone on a
        /// data-set change and recreates them all.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object objectValue)
        {
            return -2;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            ImageView imageView = new ImageView(context);
            imageView.SetScaleType(ImageView.ScaleType.CenterInside);

            FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent);
            layoutParams.SetMargins(10, 10, 10, 10);
            imageView.LayoutParameters = layoutParams;

            SetBitmap(imageView, position);

            ((ViewPager)container).AddView(imageView, 0);

            // The ImageView itself is the page key, which is why IsViewFromObject compares the
            // view to it directly.
            return imageView;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
        {
            ((ViewPager)container).RemoveView((ImageView)objectValue);
            bitmap = null;
            GC.Collect();
        }

        /// <summary>
        /// Only swaps the reference; pages reload only after the pager is told the data set
        /// changed.
        /// </summary>
        public void UpdateIdCardList(List<TestIdCard> updatedList)
        {
            this.idCardList = updatedList;
        }

        private void SetBitmap(ImageView imageView, int position)
        {
            // Uses the card's front image path with a 500 by 400 target; any back image is never
            // shown here.
            bitmap = BitmapHelpers.LoadAndResizeBitmap(idCardList[position].frontImageLocation, 500, 400);
            imageView.SetImageBitmap(bitmap);
        }
    }
}
