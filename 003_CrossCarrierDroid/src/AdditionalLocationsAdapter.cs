/*
 * Shows a list of addresses as underlined, brand-colored, three-line rows in a RecyclerView, and
 * opens a map search for an address when its row is tapped. The adapter keeps the caller's list
 * and the Context it needs to start the map activity. OnCreateViewHolder inflates a card for each
 * row, OnBindViewHolder fills it, and one shared click handler reads the tapped view's text.
 */
using Android.Content;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using System;
using System.Collections.Generic;

namespace CrossCarrier.Droid
{
	public class AdditionalLocationsAdapter : RecyclerView.Adapter
	{

		Context context;

		List<Address> data = new List<Address>();

		public AdditionalLocationsAdapter(List<Address> additionalLocations, Android.Content.Context context)
		{
			data = additionalLocations;
			this.context = context;

		}

		public override int ItemCount
		{
			get
			{
				return data.Count;
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var item = data[position];

			AdditionalLocationViewHolder viewHolder = holder as AdditionalLocationViewHolder;

			// A null or empty address shows "No Data" instead.
			String txt = !string.IsNullOrEmpty(item.GetCompleteAddressWithLineBreak()) ? item.GetCompleteAddressWithLineBreak() : "No Data";

			// Line breaks become <br> because Html.FromHtml ignores plain newlines, so "1 Main
			// St\nSpringfield" renders as two lines.
			txt = txt.Replace(System.Environment.NewLine, "<br>");
			viewHolder.additionalLocationTextView.TextFormatted = Android.Text.Html.FromHtml("<u>" + txt + "</u>");
			viewHolder.additionalLocationTextView.SetTextColor(BrandManager.GetPrimaryColor());
			viewHolder.additionalLocationTextView.SetLines(3);


			// Recycled holders keep their listener, so a handler is attached only when none exists
			// and one tap never fires it twice.
			if (!(viewHolder.additionalLocationTextView.HasOnClickListeners))
			{
				viewHolder.additionalLocationTextView.Click += AddressValueTV_Click;

			}

		}


		private void AddressValueTV_Click(object sender, EventArgs e)
		{

			// The text is read at click time, so a recycled row searches for the address bound to
			// it now, without the underline markup.
			var addressLocation = ((TextView)sender).Text;

			Android.Net.Uri gmmIntentUri = Android.Net.Uri.Parse("http://maps.google.co.in/maps?q=" + Android.Net.Uri.Encode(addressLocation));

			Intent mapIntent = new Intent(Intent.ActionView, gmmIntentUri);
			context.StartActivity(mapIntent);


		}


		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			return new AdditionalLocationViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.AdditionalLocationCardView, parent, false));
		}

		public class AdditionalLocationViewHolder : RecyclerView.ViewHolder
		{
			public TextView additionalLocationTextView { get; private set; }

			public AdditionalLocationViewHolder(View itemView) : base(itemView)
			{
				additionalLocationTextView = itemView.FindViewById<TextView>(Resource.Id.additionalLocationTextView);
			}
		}

	}
}
