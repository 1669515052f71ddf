/*
 * Pages through the images of a single ID card, such as its front and back, with each page
 * inflated from a layout that holds a pinch-to-zoom image view. Each page's image is decoded from
 * the card's in-memory byte content and resized to the card size given to the constructor, or 500
 * by 500 when none was given. The inflated layout root is the page key, and it is cast to
 * FrameLayout when pages are removed or matched.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public class IdCardsFullViewFrontBackPagerAdapter : PagerAdapter
    {
        Context context;
        Bitmap bitmap;
        /// <summary>
        /// Count and SetBitmap dereference this, so with the one-argument constructor it must be
        /// set before the pager queries the adapter.
        /// </summary>
        public IDCardListItem IdCardItem { get; set; }
        int IDCardHeight { get; set; }
        int IDCardWidth { get; set; }

        public IdCardsFullViewFrontBackPagerAdapter(Context context, IDCardListItem idCardItem, int idCardsWidth, int idCardsHeight)
        {
            this.context = context;
            this.IdCardItem = idCardItem;
            this.IDCardHeight = idCardsHeight;
            this.IDCardWidth = idCardsWidth;
        }

        public IdCardsFullViewFrontBackPagerAdapter(Context context, IDCardListItem idCardItem)
        {
            this.context = context;
            this.IdCardItem = idCardItem;
        }

        public IdCardsFullViewFrontBackPagerAdapter(Context context)
        {
            this.context = context;
        }

        public override int Count
        {
            get
            {
                // One page per stored image, so a card with front and back images gives two pages.
                return IdCardItem.IdCard.Images.Count;
            }
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var itemView = LayoutInflater.From(context).Inflate(Resource.Layout.IdCardPagerAdapterItemLayout, null);
            var imageView = itemView.FindViewById<PinchToZoomImageView>(Resource.Id.imgViewIdCard);
            // Stores the page index on the image view so its page can be identified later.
            imageView.Tag = position;
            SetBitmap(imageView, position);
            container.AddView(itemView);
            return itemView;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
        {
            // The cast requires the inflated layout's root to be a FrameLayout.
            container.RemoveView((FrameLayout)objectValue);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
        {
            return view == (FrameLayout)objectValue;
        }

        private void SetBitmap(ImageView imageView, int position)
        {
                byte[] imgContent = IdCardItem.IdCard.Images[position].Content;

                // Zero means no size was supplied, as with the shorter constructors; the
                // replacement persists, so later pages reuse it.
                if(IDCardWidth==0)
                {
                    IDCardWidth = 500;
                }

                if(IDCardHeight==0)
                {
                    IDCardHeight = 500;
                }

                // For example, width 600 with height left at 0 resizes toward 600 by 500.
                bitmap = BitmapHelpers.LoadAndResizeBitmapFromByteArray(imgContent, IDCardWidth, IDCardHeight);
                imageView.SetImageBitmap(bitmap);
           
        }
    }
}
