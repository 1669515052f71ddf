/*
 * Dashboard card view that inflates a layout holding one button and adds that layout as its child.
 * Pressing the button starts CustomizeDashboardActivity, using the context the view was built
 * with.
 */
using System;

using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using CrossCarrier.Localizations;
using CrossCarrier.Services;
using CrossCarrier.Model;
using Android.Graphics;
using Java.Lang;
using static Android.Gms.Common.Apis.IResult;

namespace CrossCarrier.Droid
{
	public class CustomizeDashboardSection : FrameLayout
    {
		View parentView;
		Context context;

        Button customizeButton;


		public CustomizeDashboardSection(Context context) : base (context)
		{
			LayoutInflater inflater = (LayoutInflater)context.GetSystemService("layout_inflater");
			this.context = context;
			// With no parent given here, AddView below applies default FrameLayout layout
			// parameters, not those on the layout file's root.
			parentView = inflater.Inflate(Resource.Layout.customize_dashboard_card, null);

            customizeButton = parentView.FindViewById<Button>(Resource.Id.customize_ok_button);

            customizeButton.Click += CustomizeDashboardButton_Click;

            this.AddView(parentView);

		}

        private void CustomizeDashboardButton_Click(object sender, EventArgs e)
        {
			// Uses the context passed to the constructor, which is stored for this call.
			Intent dashboard = new Intent(context, typeof(Activities.CustomizeDashboardActivity));
            context.StartActivity(dashboard);
        }

       
    }
}
