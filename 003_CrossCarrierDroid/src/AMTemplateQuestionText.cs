/*
 * Wraps the question text layout in a linear layout. The constructor inflates the layout without a
 * parent and adds it as the only child. It keeps the activity and asset item in fields but fills
 * nothing in from them.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using XamSvg;
using CrossCarrier.JalteVex;
using CrossCarrier.JalteVex.Model;
using CrossCarrier.Localizations;
using Com.Adobe.Mobile;
using Android.Util;
using Android.Graphics.Drawables;
using SQLite.Net;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// AM template question text.
	/// </summary>
	public class AMTemplateQuestionText : Android.Widget.LinearLayout
	{
		Activity context;
		View parentView;
		AssetItem assetItem;

		public AMTemplateQuestionText(Activity inContext, AssetItem inAssetItem) : base(inContext)
		{
			this.context = inContext;
			this.assetItem = inAssetItem;

			//inflate the layout
			var inflater = (LayoutInflater)context.GetSystemService(Activity.LayoutInflaterService);
			parentView = inflater.Inflate(Resource.Layout.am_tmpl_question_text, null);
			AddView(parentView);
		}
	}
}
