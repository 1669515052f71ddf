/*
 * Shows the configured user's first ID card as an image. OnCreateView hides the ImageView. Each
 * OnResume downloads the card's PDF, writes it to a temp file, renders page one into a bitmap of
 * the page's size and then shows the image. Any exception along the way, including the one thrown
 * when there is no card, is caught, and the image stays hidden.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Net.Http;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Pdf;
using Java.IO;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    public class IDCardWebViewForDorlezoFragment : Android.Support.V4.App.Fragment
    {
        ImageView imgView;

        public override async void OnResume()
        {
            base.OnResume();

            try
            {
                // The await frees the UI thread during the download; the method then resumes on
                // the UI thread, which the ImageView calls below need.
                var inputData = await GetIdCardData();

                if (inputData == null)
                {
                    throw new Exception("Couldn't retrieve the PDF.");
                }

                // PdfRenderer needs a seekable file descriptor, so the bytes go to a temp file
                // first instead of being rendered from memory.
                File tempFile = File.CreateTempFile("idcard", ".pdf");

                using (var fileOutputStream = new FileOutputStream(tempFile))
                {
                    fileOutputStream.Write(inputData);
                };

                // Get the first page of the PDF.
                PdfRenderer pdfRenderer = new PdfRenderer(ParcelFileDescriptor.Open(tempFile, ParcelFileMode.ReadOnly));
                PdfRenderer.Page page = pdfRenderer.OpenPage(0);
                // The bitmap takes the page's own width and height with the display density;
                // ARGB_8888 keeps full color.
                Bitmap bitmap = Bitmap.CreateBitmap(Resources.DisplayMetrics, page.Width, page.Height, Bitmap.Config.Argb8888);
                // A null clip and a null transform draw the whole page scaled to fill the bitmap.
                page.Render(bitmap, null, null, PdfRenderMode.ForDisplay);
                imgView.SetImageBitmap(bitmap);
                imgView.Visibility = ViewStates.Visible;

                // delete the file after the read is complete
                if(tempFile != null)
                    tempFile.Delete();
            }
            catch
            {
            }
        }

        private async Task<byte[]> GetIdCardData()
        {
            var dorlezoConfigurationUser = (Configuration.SharedConfiguration.User as DorlezoConfigurationUser);
            // Only the first ID card is used; with none, null is returned and OnResume treats that
            // as a failure.
            var card = dorlezoConfigurationUser.IdCards.FirstOrDefault();

            if (card != null)
            {
                string uri = card.DownloadUri.OriginalString;

                var handler = new HttpClientHandler();
                var httpClient = new HttpClient(handler);
                var response = await httpClient.GetAsync(uri);
                // Any non-success status becomes an exception here, so only a successful body
                // reaches the renderer.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync();
                
            }

            return null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.PdfRendererBasicFragment, container, false);

            imgView = (ImageView)view.FindViewById(Resource.Id.pageview);
            // Hidden until OnResume has rendered a page, so a failed load shows nothing.
            imgView.Visibility = ViewStates.Invisible;


            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("ID Cards");
            }
            return view;
        }


    }
}
