/*
 * Decodes images from file paths, byte arrays and content URIs into bitmaps that are scaled down
 * by a power-of-two sample size. It also reads image files into byte arrays, compresses bitmaps to
 * JPEG, makes greyscale copies and rotates images by EXIF orientation or by angle. Each loader
 * decodes twice: a bounds-only pass fills the option's OutWidth and OutHeight, CalculateSampleSize
 * turns those into a factor, and a second pass decodes the pixels at that factor. Both rotation
 * overloads funnel into rotateImage, which recycles the bitmap it is given, so a caller must use
 * only the returned bitmap once a rotation happens.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Exception = System.Exception;
using Math = System.Math;
using Point = Android.Graphics.Point;
using Android.Support.Media;

namespace CrossCarrier.Droid
{
    public static class BitmapHelpers
    {
        /// <summary>
        /// Extension method on a path string, so it can be called as path.LoadAndResizeBitmap(w,
        /// h).
        /// </summary>
        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // First we get the dimension of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            // With InJustDecodeBounds set, this call allocates no pixels and its return value is
            // discarded; it only fills options.OutWidth and options.OutHeight.
            BitmapFactory.DecodeFile(fileName, options);

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            options.InSampleSize = CalculateSampleSize(options, width, height);
            // This flag must be cleared before the second decode, otherwise that call would again
            // read only the bounds and return no bitmap.
            options.InJustDecodeBounds = false;

            Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);
            return resizedBitmap;
        }

        public static async Task<Bitmap> LoadAndResizeBitmapAsync(this string fileName, int width, int height)
        {
            // First we get the dimension of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(fileName, options);

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            options.InSampleSize = CalculateSampleSize(options, width, height);
            options.InJustDecodeBounds = false;

            Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);
            // Decoding runs synchronously on the calling thread before the await; Task.FromResult
            // only wraps the finished bitmap.
            return await Task.FromResult(resizedBitmap);
        }

        public static Bitmap LoadAndResizeBitmapFromByteArray(byte[] imageByteArray, int width, int height)
        {
            // First we get the dimension of the image
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            // The whole array, offset 0 to Length, is treated as one encoded image in both passes.
            BitmapFactory.DecodeByteArray(imageByteArray, 0, imageByteArray.Length, options);

            options.InSampleSize = CalculateSampleSize(options, width, height);
            options.InJustDecodeBounds = false;

            Bitmap resizedBitmap = BitmapFactory.DecodeByteArray(imageByteArray, 0, imageByteArray.Length, options);
            return resizedBitmap;
        }

        public static async Task<Bitmap> LoadAndResizeBitmapFromByteArrayAsync(byte[] imageByteArray, int width, int height)
        {
            // First we get the dimension of the image
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeByteArray(imageByteArray, 0, imageByteArray.Length, options);

            options.InSampleSize = CalculateSampleSize(options, width, height);
            options.InJustDecodeBounds = false;

            Bitmap resizedBitmap = BitmapFactory.DecodeByteArray(imageByteArray, 0, imageByteArray.Length, options);

            return await Task.FromResult(resizedBitmap);
        }

        // Find the correct scale value. It should be the power of 2.
        private static int CalculateSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // When options is null or the bounds pass found no size, a dimension of 1 is used,
            // which leaves the sample size at 1.
            int rawHeight = options?.OutHeight > 0 ? options.OutHeight : 1;
            int rawWidth = options?.OutWidth > 0 ? options.OutWidth : 1;

            int inSampleSize = 1;

            try
            {
                if (rawHeight > reqHeight || rawWidth > reqWidth)
                {
                    int halfHeight = rawHeight / 2;
                    int halfWidth = rawWidth / 2;

                    // The factor keeps doubling while halving once more still leaves both sides at
                    // or above the request. For example, 4000x3000 requested at 1000x750 gives
                    // halves of 2000x1500: factor 1 passes, factor 2 passes (1000 and 750), factor
                    // 4 fails (500), so the result is 4 and the image decodes at 1000x750.
                    while ((halfHeight / inSampleSize) >= reqHeight
                           && (halfWidth / inSampleSize) >= reqWidth)
                    {
                        inSampleSize *= 2;
                    }
                }
            }
            catch (Exception)
            {
                return inSampleSize;
            }

            return inSampleSize;
        }

        public static async Task<byte[]> GetBytesFromBitmapAsync(Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Quality 70 on the 0–100 JPEG scale. The bytes are copied out by ToArray before
                // the using block disposes the stream.
                await bitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 70, stream);
                return stream.ToArray();
            }
        }

        public static async Task<byte[]> GetBytesFromBitmapFileAsync(Java.IO.File file)
        {
            byte[] bitmapData;
            using (FileStream fileStream = System.IO.File.OpenRead(file.Path))
            {
                bitmapData = new byte[fileStream.Length];
                // The buffer is sized to the file's full length before a single read into it.
                await fileStream.ReadAsync(bitmapData, 0, (int)fileStream.Length).ConfigureAwait(false);
            }

            return bitmapData;
        }

        public static Bitmap BitmapToGreyScale(Bitmap bmpOriginal)
        {
            var height = bmpOriginal.Height;

            //create a mutable empty bitmap
            var bmpGrayscale = Android.Graphics.Bitmap.CreateBitmap(bmpOriginal.Width, height, Android.Graphics.Bitmap.Config.Argb8888);

            var c = new Android.Graphics.Canvas(bmpGrayscale);
            var paint = new Android.Graphics.Paint();
            var cm = new Android.Graphics.ColorMatrix();
            // A saturation of 0 turns the matrix into one that maps each pixel's colour to a grey
            // of matching luminance.
            cm.SetSaturation(0);
            var filter = new Android.Graphics.ColorMatrixColorFilter(cm);
            paint.SetColorFilter(filter);

            //draw the original bitmap with the paint -which is greyscale
            c.DrawBitmap(bmpOriginal, 0, 0, paint);

            return bmpGrayscale;
        }

        public static async Task<byte[]> GetBytesFromBitmapUriAsync(Android.Net.Uri uri)
        {
            byte[] bitmapData;
            // The URI's path component is opened directly as a local file path, unlike
            // GetBitmapFromAndroidUri, which goes through the ContentResolver.
            using (FileStream fileStream = System.IO.File.OpenRead(uri.Path))
            {
                bitmapData = new byte[fileStream.Length];
                await fileStream.ReadAsync(bitmapData, 0, (int)fileStream.Length).ConfigureAwait(false);
            }
            return bitmapData;
        }

        public static byte[] GetBytesFromBitmapUri(Android.Net.Uri uri)
        {
            byte[] bitmapData;
            using (FileStream fileStream = System.IO.File.OpenRead(uri.Path))
            {
                bitmapData = new byte[fileStream.Length];
                fileStream.Read(bitmapData, 0, (int)fileStream.Length);
            }

            return bitmapData;
        }

        public static Bitmap GetBitmapFromAndroidUri(Android.Net.Uri uri)
        {
            // Resolving through the application's ContentResolver lets this accept content URIs as
            // well as file URIs, with no resizing.
            var bitmap = BitmapFactory.DecodeStream(Android.App.Application.Context.ContentResolver.OpenInputStream(uri));

            return bitmap;
        }


        public static Bitmap RotateImageIfRequired(Bitmap img, Android.Net.Uri selectedImage, Android.App.Activity inActivity)
        {

            int orientation = 0;
            try
            {
                var ins = inActivity.ContentResolver.OpenInputStream(selectedImage);
                // If the image has no orientation tag, the default Normal value is returned, which
                // matches no rotation case below.
                orientation = new ExifInterface(ins).GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Normal);
                ins.Close();
            } catch(Exception ex)
            {
                // On any failure orientation stays 0, so the switch falls through and the bitmap
                // is returned unchanged.
                Console.WriteLine("BitmapHelpers.cs - Error while getting orientation of image" + ex.StackTrace);
            }
            // EXIF codes 6, 3 and 8 mean the stored image must be turned 90, 180 and 270 degrees
            // clockwise to display upright; mirrored and other codes are left as they are.
            switch (orientation)
            {
                case 6: return rotateImage(img, 90); 
                case 3: return rotateImage(img, 180);
                case 8: return rotateImage(img, 270);
            }


            return img;
        }

        public static Bitmap RotateImageIfRequired(Bitmap img, int orientation)
        {

            // Only exactly 90, 180 or 270 trigger rotation; values such as 0, -90 or 360 return
            // the input bitmap.
            switch (orientation)
            {
                case 90: return rotateImage(img, 90);
                case 180: return rotateImage(img, 180);
                case 270: return rotateImage(img, 270);
            }

            return img;
        }

        private static Bitmap rotateImage(Bitmap img, int degree)
        {
            Matrix matrix = new Matrix();
            matrix.PostRotate(degree);
            // Passing true enables bilinear filtering; for 90 and 270 degrees the result has width
            // and height swapped.
            Bitmap rotatedImg = Bitmap.CreateBitmap(img, 0, 0, img.Width, img.Height, matrix, true);
            // The source bitmap's pixel memory is released here, so any other reference to img
            // becomes unusable.
            img.Recycle();
            return rotatedImg;
        }

        /// <summary>
        /// Inverse of the code mapping in the EXIF overload of RotateImageIfRequired: 90 gives 6,
        /// 180 gives 3 and 270 gives 8. Any other angle, including 0, yields 0 rather than the
        /// Normal code.
        /// </summary>
        public static int GetExifRotation(int orientationAngle)
        {
            int orientation = 0;
            
            switch (orientationAngle)
            {
                case 90:
                    orientation = 6;
                    break;
                case 180:
                    orientation = 3;
                    break;
                case 270:
                    orientation = 8;
                    break;
                default:
                    orientation = 0;
                    break;
            }

            return orientation;
        }
    }
}
