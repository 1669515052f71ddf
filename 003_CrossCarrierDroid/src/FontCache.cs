/*
 * Loads font files from the app's assets into Typeface objects and keeps each in a static
 * dictionary keyed by file name, so later requests for the same file reuse it.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Widget;
using System.Collections.Generic;


namespace CrossCarrier.Droid
{
	public class FontCache
	{
		public static Typeface GetTypeface(String fontname, Context context)
		{
			Typeface tf;
			fontCache.TryGetValue(fontname, out tf);

			if (null == tf)
			{
				try
				{
					tf = Typeface.CreateFromAsset(context.Assets, fontname);
				}
				catch (Exception)
				{
					return null;
				}

				fontCache.Add(fontname, tf);
			}

			return tf;
		}
		static Dictionary<string, Typeface> fontCache = new Dictionary<string, Typeface>();
	}
}
