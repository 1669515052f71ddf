/*
 * Builds a banner from the shared DataHolder AppBanner. It inflates CovidMessageBannerLayout,
 * appends the banner's header and body1 text, and adds the inflated layout as this LinearLayout's
 * child. When the banner has an icon, the Base64 string is decoded to a Bitmap and shown in one of
 * two ImageViews chosen by the configured brand, with the other one hidden. Tapping the link text
 * logs an analytics state and opens AppBanner.body2 as a URI through an ACTION_VIEW intent.
 * Exceptions during setup or on click are caught and dropped, so the view is still added even if
 * it is only partly filled.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Enums;

namespace CrossCarrier.Droid
{
    public class CovidMessageBannerView : LinearLayout
    {
        Context context;
        View view;
        private ImageView messageIcon;
        private ImageView messageIconSynevan;
        TextView descriptionText, linkText;
        public CovidMessageBannerView(Context context) : base(context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;
            this.view = inflater.Inflate(Resource.Layout.CovidMessageBannerLayout, null);
            messageIcon = view.FindViewById<ImageView>(Resource.Id.messageIcon);
            messageIconSynevan = view.FindViewById<ImageView>(Resource.Id.messageIconSynevan);

            descriptionText = view.FindViewById<TextView>(Resource.Id.descriptionText);
            linkText = view.FindViewById<TextView>(Resource.Id.linkText);
            try
            {
                if (DataHolder.DataHolder.Instance.AppBanner != null)
                {
                    if (DataHolder.DataHolder.Instance.AppBanner.icon != null)
                    {
                        //Convert image string to a loadable format
                        byte[] decodedBytes = Android.Util.Base64.Decode(DataHolder.DataHolder.Instance.AppBanner.icon, Android.Util.Base64Flags.Default);
                        // DecodeByteArray returns null when the bytes are not a decodable image,
                        // in which case SetImageBitmap shows no image.
                        Bitmap files = BitmapFactory.DecodeByteArray(decodedBytes, 0, decodedBytes.Length);
                        //Assign image from string to image element and convert from decimal to pixels
                        if (Model.Configuration.Configuration.SharedConfiguration.GetBrand() == BrandType.DORDEDEX.ToString())
                        {
                            messageIcon.SetImageBitmap(files);
                            messageIcon.Visibility = ViewStates.Visible;
                            messageIconSynevan.Visibility = ViewStates.Gone;
                            messageIcon.SetAdjustViewBounds(true);
                            
                            // All four padding values here are raw pixels, not density-scaled.
                            descriptionText.SetPadding(20, 10, 10, 10);
                            linkText.SetPadding(20, 10, 10, 10);
                        }
                        else if(Model.Configuration.Configuration.SharedConfiguration.GetBrand() == BrandType.Synevan.ToString())
                        {
                            messageIconSynevan.SetImageBitmap(files);
                            messageIconSynevan.Visibility = ViewStates.Visible;
                            messageIcon.Visibility = ViewStates.Gone;
                            messageIconSynevan.SetAdjustViewBounds(true);


                            // Converts 20 dp to pixels with rounding. At density 2.0, 20*2.0+0.5 =
                            // 40.5 truncates to 40; at density 1.5, 30.5 truncates to 30. Only the
                            // description's right padding is scaled.
                            float density = Resources.DisplayMetrics.Density;
                            int rightPaddingInDensityPixels = (int)(20 * density + 0.5);
                            descriptionText.SetPadding(20, 10, rightPaddingInDensityPixels, 10);
                            linkText.SetPadding(20, 10, 10, 10);
                        }
                    }
                    // The += appends, so any text the layout already gives these views stays in
                    // front of the banner strings.
                    descriptionText.Text += DataHolder.DataHolder.Instance.AppBanner.header;
                    linkText.Text += DataHolder.DataHolder.Instance.AppBanner.body1;
                    linkText.SetTextColor(BrandManager.GetPrimaryColor());
                    // Subscribed once per constructed view, and only when AppBanner is non-null.
                    linkText.Click += LinkTextButton_Click;
                }
            }
            catch(Exception ex)
            {

            }
            this.AddView(this.view);
        }
        async void LinkTextButton_Click(object sender, EventArgs e)
        {

            try
            {
                // Without body2 there is no target, so neither the analytics call nor the
                // navigation happens.
                if (DataHolder.DataHolder.Instance.AppBanner.body2 != null)
                {
                    // The page name is a fixed prefix followed by body1, the same text shown in
                    // the link.
                    string report = String.Format("{0}{1}", "dordedex:health4me:banner:", DataHolder.DataHolder.Instance.AppBanner?.body1);
                    Com.Adobe.Mobile.Analytics.TrackState(report, AdobeAnalyticsHelper.CreateAnalyticDictionary(isUserLoggedIn: true, pageName: report));

                    var uri = Android.Net.Uri.Parse(DataHolder.DataHolder.Instance.AppBanner.body2);
                    var intent = new Intent(Intent.ActionView, uri);
                    // StartActivity throws if no app can handle the URI; the catch below swallows
                    // that, so the tap then does nothing.
                    context.StartActivity(intent);
                }
            }
            catch (Exception ex)
            {

            }
        }
    }
}
