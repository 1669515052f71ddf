/*
 * Hosts the payment page. It reads the order amount, order id and title from the intent extras,
 * hands them to a MomsECommerceWebViewFragment placed in the main content frame, and gives the
 * action bar a white back icon. Back and Home check the web view's current URL: one containing
 * "approved" leads to the thank-you screen, and any other closes this screen. mWebview is set by
 * the fragment when its view is created.
 */
using Android.App;
using Android.OS;
using Android.Views;
using XamSvg;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// NoHistory keeps this activity off the back stack once the user leaves it.
	/// </summary>
	[Activity(Label = "Payment", NoHistory = true)]
	public class MomsECommerceWebViewActivity : BaseActivityActionBarActivity
	{
		public Android.Webkit.WebView mWebview { get; set; }

		private const string APPROVED = "approved";

		private string amount;
		private string orderId;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			ColorDrawable appColor = new ColorDrawable();
			appColor.Color = Color.ParseColor("#2c61d8");

			SupportActionBar.SetHomeButtonEnabled(true);

			SvgBitmapDrawable unwrappedDrawable = SvgFactory.GetDrawable(Resources, Resource.Drawable.icon_back, 60, 60);
			unwrappedDrawable.SetColorFilter(Color.White, PorterDuff.Mode.SrcAtop);
			unwrappedDrawable.ForcedSize = new System.Drawing.Size(60, 60);
			SupportActionBar.SetHomeAsUpIndicator(unwrappedDrawable);

			SetToolbarTitleAndContentDescription(Intent.GetStringExtra("WebViewTitle"));


			amount = Intent.GetStringExtra("MomsOrderAmount");
			orderId = Intent.GetStringExtra("MomsOrderId");


			var frag = new MomsECommerceWebViewFragment(this);
			frag.amount = amount;
			frag.orderId = orderId;

			// The title comes from the activity label, with "Payment" as the fallback.
			if (Title != null)
			{
				frag.mTitle = Title;

			}
			else
			{
				frag.mTitle = "Payment";
			}
			ReplaceFragment(frag, "MomsECommerceWebViewFragment");



		}

		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
		{
			var transaction = SupportFragmentManager.BeginTransaction();
			transaction.Replace(Resource.Id.flMainContent, fragment, tag);

			transaction.Commit();
		}



		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:
					{
						// A URL containing "approved" is taken as a completed payment; without it
						// the screen just finishes.
						if (mWebview.Url.Contains(APPROVED))
						{
							Intent intent = new Intent(this, typeof(MomsOnTheMoveThankYouActivity));
							StartActivity(intent);
						}
						else
						{
							Finish();
						}

					}

					break;

			}


			return base.OnOptionsItemSelected(item);
		}

		public override void OnBackPressed()
		{
			if (mWebview.Url.Contains(APPROVED))
			{

				Intent intent = new Intent(this, typeof(MomsOnTheMoveThankYouActivity));
				StartActivity(intent);
			}
			else
			{
				Finish();
			}
		}



	}

}
