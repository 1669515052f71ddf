using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
    // Front and back of one card of the ID card list (IdCardListAdapter); a tap opens the card full screen
    // (IDCardFullViewActivity) at the side shown.
    public class IdCardsFrontBackPagerAdapter : PagerAdapter
    {
        readonly Context context;
        Bitmap bitmap;
        public IDCardListItem IdCardItem { get; set; }
        int IDCardHeight { get; set; }
        int IDCardWidth { get; set; }

        // cardPosition: the card's place in the list (the pages here are its front and back).
        public IdCardsFrontBackPagerAdapter(Context context, IDCardListItem idCardItem, int idCardsWidth, int idCardsHeight, int cardPosition)
        {
            this.context = context;
            this.IdCardItem = idCardItem;
            this.IDCardWidth = idCardsWidth;
            this.IDCardHeight = idCardsHeight;
        }

        public override int Count
        {
            get
            {
                return IdCardItem.IdCard.Images.Count;
            }
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            ImageView imageView = new ImageView(context);
            imageView.SetScaleType(ImageView.ScaleType.FitCenter);
            imageView.LayoutParameters = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent);
            imageView.Tag = position;
            SetBitmap(imageView, position);
            imageView.Click += (sender, e) =>
            {
                var intent = new Intent(context, typeof(IDCardFullViewActivity));
                intent.PutExtra(IDCardFullViewFragment.IDCARDITEM_KEY, JsonConvert.SerializeObject(IdCardItem));
                intent.PutExtra(IDCardFullViewFragment.IDCARDPOSITION_KEY, position);
                context.StartActivity(intent);
            };
            container.AddView(imageView);
            return imageView;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
        {
            container.RemoveView((ImageView)objectValue);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
        {
            return view == (ImageView)objectValue;
        }

        private void SetBitmap(ImageView imageView, int position)
        {
            byte[] imgContent = IdCardItem.IdCard.Images[position].Content;
            bitmap = BitmapHelpers.LoadAndResizeBitmapFromByteArray(imgContent, IDCardWidth == 0 ? 500 : IDCardWidth, IDCardHeight == 0 ? 500 : IDCardHeight);
            imageView.SetImageBitmap(bitmap);
        }
    }
}
