/*
 * Binds pill search results to a recycler view, with each row showing a name, a description and an
 * image loaded from the item's URL. View holders cache the three views and hold this adapter and
 * the results activity. GetBitmapFromUrl separately downloads and decodes one image on the calling
 * thread and returns null on any failure.
 */
using System;
using System.Collections.Generic;
using System.Net;

using Android.App;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using Koush;

using CrossCarrier.Model;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
	internal class PillResultAdapter: RecyclerView.Adapter
	{
		List<PillInfo> pillInfoList;
		PillResultsActivity activity;
		public PillResultAdapter(PillResultsActivity activity, List<PillInfo> pillInfoList)
		{
			this.activity = activity;
			this.pillInfoList = pillInfoList;
		}

		public override int ItemCount
		{
			get { return pillInfoList.Count; }
		}

		public PillInfo ItemAt(int position)
		{
			return pillInfoList[position];
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			PillInfo item = pillInfoList[position];

			PillResultViewHolder pillInfoholder = holder as PillResultViewHolder;

			if(item != null)
			{
				var name = item.Name;
				var desc = item.Description;

				pillInfoholder.pillInfoNameTextView.Text = name;
				pillInfoholder.pillInfoDescriptionTextView.Text = desc;
				try
				{
					// A missing or empty URL clears the image, so a recycled row never keeps the
					// previous row's picture. A present URL is trimmed before loading.
					if (pillInfoList[position].ImageUrl != null && !pillInfoList[position].ImageUrl.Equals(""))
					{
						pillInfoholder.pillInfoImageView.SetUrlDrawable(pillInfoList[position].ImageUrl.Trim(), null, 120000);
					}
					else
					{
						pillInfoholder.pillInfoImageView.SetImageDrawable(null);
					}
				}
				catch(Exception e)
				{
					Log.Debug("PillResultAdapter", "Unable to Download Image :: Exception thrown at " + e.ToString());
				}
			}
		
		}
		/// <summary>
		/// The download blocks until it finishes. A bad URL, a network or decode failure, or an
		/// empty response all give null.
		/// </summary>
		public Bitmap GetBitmapFromUrl(string url)
		{
			Bitmap imageBitmap = null;
			try
			{
				using (var webClient = new WebClient())
				{
					var imageBytes = webClient.DownloadData(url);
					if (imageBytes != null && imageBytes.Length > 0)
					{
						imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
					}
				}
			}
			catch (Exception)
			{
			}

			return imageBitmap;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{

			//Setup your layout here
			View itemView = LayoutInflater.From(parent.Context).
						Inflate(Resource.Layout.pill_info_layout, parent, false);

			var eventArgs = new PillResultViewHolder(itemView);

			// A holder created just above has no adapter yet, so this branch is always taken and
			// both references get attached.
			if (eventArgs.adapter == null)
			{
				eventArgs.adapter = this;
				eventArgs.activity = activity;
			}
			return eventArgs;
		}

		public class PillResultViewHolder: RecyclerView.ViewHolder
		{
			public TextView pillInfoNameTextView { get; private set; }
			public TextView pillInfoDescriptionTextView { get; private set; }
			public ImageView pillInfoImageView { get; private set; }

			public PillResultAdapter adapter { get; set; }
			public PillResultsActivity activity { get; set; }

			public PillResultViewHolder(View itemView): base(itemView)
			{
				pillInfoNameTextView = itemView.FindViewById<TextView>(Resource.Id.pillInfoNameTextView);
				pillInfoDescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.pillInfoDescriptionTextView);
				pillInfoImageView = itemView.FindViewById<ImageView>(Resource.Id.pillInfoImageView);
			}

		}


	}




}
