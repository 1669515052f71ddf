/*
 * Supplies tab pages for a ViewPager: pages and their titles come from parallel arrays given to
 * the constructor, and GetTabView builds each tab's custom label.
 */
using Android.Content;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace CrossCarrier.Droid
{
	public class TabsFragmentPagerAdapter : FragmentPagerAdapter
	{

		private readonly Context context;

        private readonly Fragment[] fragments;
        private readonly ICharSequence[] titles;

        string[] tabTitles =  { "Week", "Month"};

        public TabsFragmentPagerAdapter(Context context, FragmentManager fm,
            Fragment[] fragments, ICharSequence[] titles)
            : base(fm)
		{
            this.fragments = fragments;
            this.context = context;
            this.titles = titles;
		}

		public override int Count
		{
			// The page count comes from fragments, so titles needs at least as many entries.
			get { return fragments.Length; }
		}

		public override Fragment GetItem(int position)
		{
			return fragments[position];
		}

		public override ICharSequence GetPageTitleFormatted(int position)
		{
			return titles[position];
		}

		/// <summary>
		/// The label comes from the two-entry tabTitles, not titles, so position must be 0 or 1.
		/// The inflated TextView is not attached to any parent.
		/// </summary>
		public View GetTabView(int position)
		{

			var tabView = (TextView) LayoutInflater.From(context).Inflate(Resource.Layout.custom_tab_view, null);
          
            tabView.Text = tabTitles[position];
            tabView.SetAllCaps(false);
			return tabView;
		}
	}
}
