/*
 * Shows a fixed, portrait-only help screen whose back button finishes it, with one text view set
 * to bold and another to italic. OnCreate stores the new instance in the static
 * isChatHelpScreenShowing field, and finishing the screen does not reset that field.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Microsoft.AppCenter.Analytics;

namespace CrossCarrier.Droid
{
	[Activity(Label = "ChatHelpFragment", ScreenOrientation = ScreenOrientation.Portrait)]
	public class ChatHelpFragment : BaseActivityNoActionBarActivity
	{
		public static ChatHelpFragment frag;
		Button backButton;
		TextView pleaseNoteTextView, obFontTextView2;

		/// <summary>
		/// Holds the most recently created help screen, even after it has finished.
		/// </summary>
		public static ChatHelpFragment isChatHelpScreenShowing;

        protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			this.SetContentView(Resource.Layout.fragment_chathelp);

			backButton = this.FindViewById<Button>(Resource.Id.back_button);
			pleaseNoteTextView = this.FindViewById<TextView>(Resource.Id.pleaseNoteText);
			obFontTextView2 = this.FindViewById<TextView>(Resource.Id.ob_font_tv_2);

            // The back button finishes only this activity, returning to the one that started it.
            backButton.Click += (sender, e) => BackButton_Click(sender, e);

			// Typefaces are set in code, which overrides the styles from the layout file.
			obFontTextView2.SetTypeface(Typeface.Default, TypefaceStyle.Bold);
			pleaseNoteTextView.SetTypeface(Typeface.Default, TypefaceStyle.Italic);

			ChatHelpFragment.isChatHelpScreenShowing = this;

        }

        public void BackButton_Click(object sender, EventArgs e)
        {
            this.Finish();
        }
		}
}
