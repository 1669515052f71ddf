/*
 * Draws an animated GIF as a custom View using Android's Movie decoder. A GIF is loaded from a raw
 * resource id or a content URI; either path opens a stream, decodes it in init and requests a new
 * layout. OnDraw picks the frame from elapsed uptime and calls Invalidate, so the view keeps
 * redrawing while a movie is loaded.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid.ReusableComponents
{
    public class GifImageView : View
    {
        System.IO.Stream inputStream;
        Movie movie;
        long start;
        Context context;

        public GifImageView(Context context) : base(context)
        {
            this.context = context;
        }

        public GifImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.context = context;
            // Expects at least two XML attributes. When the second one is named "background", its
            // value after the first character is parsed as a resource id, so "@123" gives 123.
            if (attrs.GetAttributeName(1).Equals("background"))
            {
                var id = Java.Lang.Integer.ParseInt(attrs.GetAttributeValue(1).Substring(1));
                SetGifImageResource(id);
            }
        }

        public GifImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            this.context = context;
        }

        void init()
        {
            Focusable = true;
            movie = Movie.DecodeStream(inputStream);
            RequestLayout();
        }
        protected override void OnDraw(Canvas canvas)
        {
            var now = SystemClock.UptimeMillis();

            // start is set on the first draw, so playback time counts from that moment.
            if (start == 0)
            {
                start = now;
            }
            if (movie != null)
            {
                int duration = movie.Duration();
                // A zero duration falls back to 1000 ms, so the modulo below never divides by
                // zero. With a duration of 1500 and 4000 ms elapsed, the frame time is 1000.
                if (duration == 0)
                {
                    duration = 1000;
                }
                int relTime = (int)((now - start) % duration);
                // Stretches the movie to the view's size on each axis separately, without keeping
                // its aspect ratio.
                canvas.Scale((float)Width / movie.Width(), (float)Height / movie.Height());
                movie.SetTime(Convert.ToInt32(relTime));
                movie.Draw(canvas, 0, 0);
                Invalidate();
            }
        }
        public void SetGifImageResource(int id)
        {
            inputStream = context.Resources.OpenRawResource(id);
            init();
        }
        public void SetGifImageUri(Android.Net.Uri uri)
        {
            try
            {
                inputStream = context.ContentResolver.OpenInputStream(uri);
                init();
            }
            catch (Java.IO.FileNotFoundException e)
            {
                // A missing file is only logged, and any movie loaded earlier stays in place.
                Android.Util.Log.Error("GIfImageView", "File not found " + e);
            }
        }
    }
}
