/*
 * Adapts a map of section titles to vendor link lists for a sectioned RecyclerView. The base class
 * calls the create and bind pairs for header rows and for cell rows; this class supplies the
 * layouts and fills in the text. Headers show the section title in the brand font color, and cells
 * show a vendor's display name underlined in the brand link color. The two holder classes look up
 * their TextView once per inflated row, so binding only updates text and color.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Content;
using CrossCarrier.Model;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
	public class RecommendedLinksAdapter : SectionedRecyclerViewAdapter<string, RecommendedLinkVendor>
	{
		public RecommendedLinksAdapter(Dictionary<string, List<RecommendedLinkVendor>> inTemp) : base(inTemp)
		{
		}

		public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
		{
			// Header rows reuse the doctor-list header layout, which has to contain the
			// recommendedLinkTitle view that the holder looks up.
			var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.DoctorListHeaderView, parent, false);
			return new RecommendedLinksHeaderViewHolder(itemView);
		}

		public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder parent, string item, int numItemsInSection)
		{
			var viewHolder = parent as RecommendedLinksHeaderViewHolder;
            var vendor = item;

            // The section key itself is the header text.
            viewHolder.recommendedLinkTitleTextView.Text = vendor;
            viewHolder.recommendedLinkTitleTextView.SetTextColor(BrandManager.GetFontColor());
		}

        public override RecyclerView.ViewHolder OnCreateCellViewHolder(ViewGroup parent)
		{
			var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RecommendedLinksCellView, parent, false);
			return new RecommendedLinksViewHolder(itemView);
		}

        public override void OnBindCellViewHolder(RecyclerView.ViewHolder parent, RecommendedLinkVendor item)
		{
			var viewHolder = parent as RecommendedLinksViewHolder;
			var vendor = item;

            viewHolder.recommendedLinkLinkTextView.Text = vendor.DisplayName;
            // Assigning the flags replaces any others the view had rather than adding underline to
            // them.
            viewHolder.recommendedLinkLinkTextView.PaintFlags = PaintFlags.UnderlineText;
            viewHolder.recommendedLinkLinkTextView.SetTextColor(BrandManager.GetLinkColor());
		}

        public class RecommendedLinksViewHolder : RecyclerView.ViewHolder
        {
            public TextView recommendedLinkLinkTextView { get; private set; }

            public RecommendedLinksViewHolder(View itemView) : base(itemView)
            {
                // Looked up once when the row is created; recycled rows reuse this reference on
                // every bind.
                recommendedLinkLinkTextView = itemView.FindViewById<TextView>(Resource.Id.recommendedLinkTextView);
            }
        }

        public class RecommendedLinksHeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView recommendedLinkTitleTextView { get; private set; }

            public RecommendedLinksHeaderViewHolder(View itemView) : base(itemView)
            {
                recommendedLinkTitleTextView = itemView.FindViewById<TextView>(Resource.Id.recommendedLinkTitle);
            }
        }
	}
}
