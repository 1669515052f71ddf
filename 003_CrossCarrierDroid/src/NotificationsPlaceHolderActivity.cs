/*
 * An empty notifications placeholder screen whose action bar Home item closes it.
 */
using Android.App;
using Android.OS;
using Android.Views;

namespace CrossCarrier.Droid
{
	[Activity(Label = "Notifications")]
	public class NotificationsPlaceHolderActivity : BaseActivityActionBarActivity
	{


		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:

					this.Finish();
					break;
			}


			return base.OnOptionsItemSelected(item);
		}
	}
}
