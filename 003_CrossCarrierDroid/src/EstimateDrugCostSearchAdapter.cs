/*
 * Shows drug search results in a RecyclerView and opens EstimateDrugCostDetailsActivity for the
 * row the user taps. Each view holder sends its clicks, with the row's layout position, to the
 * adapter through OnEstimateDrugCostSearchItemClick. The adapter then serializes that drug to
 * JSON, reports an analytics action and passes the JSON as the "selectedDrug" extra.
 */
using System.Collections.Generic;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using Newtonsoft.Json;

using CrossCarrier.Model;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
	public class EstimateDrugCostSearchAdapter : RecyclerView.Adapter, OnEstimateDrugCostSearchItemClick
	{
		/// <summary>
		/// The list is kept by reference, so ItemCount and clicks always read its current contents.
		/// </summary>
		private List<DrugEstimateDrug> data;

		private EstimateDrugCostSearchActivity activity;

		public EstimateDrugCostSearchAdapter (EstimateDrugCostSearchActivity activity,
											  List<DrugEstimateDrug> data)
		{
			this.activity = activity;
			this.data = data;
		}

		public override int ItemCount
		{
			get
			{
				return data.Count;
			}
		}

		public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position)
		{
			DrugEstimateDrug drug = data[position];

			var upperCaseName = DrugEstimateUtilities.UppercaseWords (drug.name);

			var viewHolder = holder as EstimateDrugCostSearchViewHolder;

			// Set on every bind, because holders are recycled across positions.
			viewHolder.setClickListener (this);

			viewHolder.nameTextView.Text = upperCaseName;

			string type = "";

			// int.Parse throws when typeCode is null or not numeric. Codes 1 to 4 map to labels;
			// for example "2" gives "Generic", and any other number gives "Unknown".
			switch (int.Parse(drug.typeCode)) {
			case 1:
				type = "Brand";
				break;
			case 2:
				type = "Generic";
				break;
			case 3:
				type = "Over the Counter";
				break;
			case 4:
				type = "Branded Generic";
				break;
			default:
				type = "Unknown";
				break;
			}

			viewHolder.typeTextView.Text = type;
			viewHolder.typeTextView.SetTextColor (BrandManager.GetPrimaryColor());
		}
				
		public override RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent,
																    int viewType)
		{
			return new EstimateDrugCostSearchViewHolder (LayoutInflater.From (parent.Context)
											.Inflate (Resource.Layout.estimate_drug_cost_search_result_list_item, 
													  parent, 
													  false));
		}

		public void onItemClick (int position)
		{
			DrugEstimateDrug selectedDrug = data [position];

			// The details activity receives the drug as a JSON string, because the model object
			// itself is not put into the intent.
			string selectedDrugString = JsonConvert.SerializeObject (selectedDrug);

			Com.Adobe.Mobile.Analytics.TrackAction ("estimate drug cost", AdobeAnalyticsHelper.CreateActionAnalytics (true, "health4me:estimate drug cost", "dordedex:health4me:search:estimated drug cost", selectedDrug.name));

			var intent = new Android.Content.Intent (activity, typeof (EstimateDrugCostDetailsActivity));

			intent.PutExtra ("selectedDrug", selectedDrugString);

			activity.StartActivity (intent);
		}


		public class EstimateDrugCostSearchViewHolder : RecyclerView.ViewHolder, Android.Views.View.IOnClickListener
		{
			public TextView nameTextView { get; private set; }
			public TextView typeTextView { get; private set; }

			private OnEstimateDrugCostSearchItemClick clickListener;

			public EstimateDrugCostSearchViewHolder (View itemView) : base(itemView)
			{
				// The whole row is clickable, and the holder handles its own clicks.
				itemView.SetOnClickListener (this);

				this.nameTextView = itemView.FindViewById<TextView> (Resource.Id.name);
				this.typeTextView = itemView.FindViewById<TextView> (Resource.Id.type);
			}

			public void setClickListener (OnEstimateDrugCostSearchItemClick itemClickListener)
			{
				clickListener = itemClickListener;
			}

			public void OnClick (View v)
			{
				// LayoutPosition is the row's current position on screen, which onItemClick uses
				// as an index into the adapter's data list.
				clickListener.onItemClick (base.LayoutPosition);
			}
		}
	}
}
