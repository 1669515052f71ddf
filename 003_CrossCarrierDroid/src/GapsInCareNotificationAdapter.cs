/*
 * Shows a list of care gaps in a RecyclerView and reports row taps back to callers. Each view
 * holder registers as the click listener of its row view and reports its layout position to
 * whatever listener bind handed it, which is this adapter. The adapter then passes that position
 * to the listener given to its constructor and raises DidSelectGap with the gap at that position.
 * The gaps list starts empty and can be replaced through its public property. ItemCount reads the
 * list live, so the RecyclerView only sees changes once it is notified of them.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
	public class GapsInCareNotificationAdapter : RecyclerView.Adapter, OnNotificationClickListener
	{
		
		/// <summary>
		/// Kept only so new view holders can use its resources to load the chevron drawable.
		/// </summary>
		private Activity activity;
		private OnNotificationClickListener notificationClickListener;

		public List<GapsInCare> gaps {get; set;}

		public delegate void GapSelected(GapsInCare item);

		/// <summary>
		/// Raised after the constructor's listener has been called. It may have no subscribers.
		/// </summary>
		public event GapSelected DidSelectGap;


		public GapsInCareNotificationAdapter(Activity activity, OnNotificationClickListener notificationClickListener)
		{
			this.activity = activity;
			this.notificationClickListener = notificationClickListener;
			gaps = new List<GapsInCare>();
		}

		public override int ItemCount => gaps.Count;

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			GapsInCare currentGap = gaps[position];

			((GapsInCareViewHolder)holder).setClickListener(this);

			GapsInCareViewHolder gapsInCareViewHolder = (GapsInCareViewHolder)holder;
			gapsInCareViewHolder.titleTextView.Text = currentGap.HedisTitle;
			gapsInCareViewHolder.subjectTextView.Text = currentGap.HedisAlteredShortDesc;
			gapsInCareViewHolder.descriptionTextView.Text = currentGap.HedisLongDesc;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View rowItem = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_gaps_in_care_item, parent, false);
			return new GapsInCareViewHolder(rowItem, activity);
		}

		public void onItemClick(int position)
		{
			// The constructor's listener always hears about the tap first, and the event is raised
			// second. The position indexes gaps.
			notificationClickListener.onItemClick(position);

			if(DidSelectGap != null)
			{
				DidSelectGap(gaps[position]);
			}
		}

		/// <summary>
		/// Finds the row's text and image views, styles them with brand colors, and makes the whole
		/// row clickable.
		/// </summary>
		public class GapsInCareViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
		{
			public Activity activity;
			public TextView titleTextView { get; private set; }
			public TextView subjectTextView { get; private set; }
			public TextView descriptionTextView { get; private set; }
			public ImageView disclosureIndicatorImageView { get; private set; }
			public View divider { get; private set; }

			private OnNotificationClickListener clickListener;

			private XamSvg.SvgBitmapDrawable disclosureDrawable;

			public GapsInCareViewHolder(View itemView, Activity activity) : base(itemView)
			{
				this.activity = activity;
				itemView.SetOnClickListener(this);
				this.titleTextView = itemView.FindViewById<TextView>(Resource.Id.row_notification_title);
				titleTextView.SetTypeface(null, TypefaceStyle.Bold);
				this.subjectTextView = itemView.FindViewById<TextView>(Resource.Id.row_notification_subject);
				this.descriptionTextView = itemView.FindViewById<TextView>(Resource.Id.row_notification_description);
				this.disclosureIndicatorImageView = itemView.FindViewById<ImageView>(Resource.Id.row_notification_disclosure_indicator);

				// The field is an instance field that has just been declared, so a drawable is
				// loaded for each new holder.
				if(disclosureDrawable == null)
				{
					disclosureDrawable = XamSvg.SvgFactory.GetDrawable(activity.Resources, CrossCarrier.Droid.Resource.Drawable.svg_chevron, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.ScaleToFit);
				}

				disclosureIndicatorImageView.SetImageDrawable(disclosureDrawable);
				disclosureIndicatorImageView.SetScaleType(ImageView.ScaleType.FitXy);
				titleTextView.SetTextColor(BrandManager.GetFontColor());
				subjectTextView.SetTextColor(BrandManager.GetFontColor());
				descriptionTextView.SetTextColor(BrandManager.GetSecondaryFontColor());
			}

			public void setClickListener(OnNotificationClickListener itemClickListener)
			{
				clickListener = itemClickListener;
			}

			public void OnClick(View v)
			{
				// LayoutPosition is the row's position in the most recent layout pass. The adapter
				// uses it to index gaps.
				clickListener.onItemClick(base.LayoutPosition);
			}

		}

	}
}
