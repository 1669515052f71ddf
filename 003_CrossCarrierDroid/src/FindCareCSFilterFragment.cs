/*
 * Declares a fragment that adds nothing to the base Fragment. Both lifecycle overrides only call
 * the base, and the base OnCreateView returns null, so the fragment has no view of its own when it
 * is added.
 */
using CrossCarrier.Localizations;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using UrlImageViewHelper;
using CrossCarrier.Utilities;
using Android.Text;
using Android.Gms.Maps.Model;
using Android.Graphics.Drawables;
using CrossCarrier.DataHolder;
using AdbMobile;
using Newtonsoft.Json.Linq;
using Java.Util;


namespace CrossCarrier.Droid
{
	public class FindCareCSFilterFragment:Fragment
	{
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{                                                               
			return base.OnCreateView(inflater, container, savedInstanceState);
		}

	}
}
