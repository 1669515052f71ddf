/*
 * Shows a member's order history in an expandable list and links to creating an order or viewing
 * one. The view starts with an adapter over an empty list, and every OnResume fetches the history
 * from the resolved IMomsOnTheMoveService, so returning from another screen refreshes it. A
 * successful response replaces the list; any other result empties it and shows the localized error
 * text. In both cases the adapter is repointed and told to redraw, a child row tap opens the
 * detail screen with that order's number, and the create button starts the info screen.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
	public class MomsOnTheMoveOrdersFragment : Fragment
	{
		View view;
		Button CreateOrderButton;
		TextView MomsOrderTitle;
		TextView MomsOrderDesc;
		ExpandableListView orderHistoryListView;
		ProgressBar orderHistoryProgressBar;
		TextView orderHistoryLoadingErrorTextView;


		IMomsOnTheMoveService _momsOnTheMoveService;
		MomsOnTheMoveOrderHistoryAdapter adapter;

		/// <summary>
		/// After each successful load this points at the response data, so the adapter and this
		/// field share one list instance.
		/// </summary>
		List<EachOrder> orderHistory = new List<EachOrder>();

		/// <summary>
		/// Its token is passed to every history request made from this fragment.
		/// </summary>
		CancellationTokenSource CTS = new CancellationTokenSource();

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

        public override void OnStop()
        {
            base.OnStop();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.MomsOnTheMoveOrders, container, false);

			_momsOnTheMoveService = App.Resolve<IMomsOnTheMoveService>();
			CreateOrderButton = view.FindViewById<Button>(Resource.Id.createOrderButton);
			MomsOrderTitle = view.FindViewById<TextView>(Resource.Id.InfoTitle1);
			MomsOrderDesc = view.FindViewById<TextView>(Resource.Id.desc1);
			orderHistoryLoadingErrorTextView = view.FindViewById<TextView>(Resource.Id.orderHistoryLoadingErrorTextView);
			orderHistoryListView = view.FindViewById<ExpandableListView>(Resource.Id.OrderHistoryListView);
			orderHistoryProgressBar = view.FindViewById<ProgressBar>(Resource.Id.orderHistoryProgressBar);
	
			BrandManager.SetStandardPositiveButtonDrawable(CreateOrderButton, Activity);
			CreateOrderButton.Click += CreateOrderButton_Click;

			orderHistoryLoadingErrorTextView.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_MomsApiError");

			// Bound to an empty list first so nothing shows until the first load finishes.
			adapter = new MomsOnTheMoveOrderHistoryAdapter(Activity, new List<EachOrder>());
			orderHistoryListView.SetAdapter(adapter);
			orderHistoryListView.ChildClick += OrderSelected_Click;
			SetupUI();
			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
			Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:moms on the move:order history", AdobeAnalyticsHelper.CreateAnalyticDictionary(true,"dordedex:health4me:moms on the move:order history"));
			GetOrders();
		}

		private void SetupUI()
		{
			//Localized Strings
			MomsOrderTitle.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_OrderHistory");
			MomsOrderDesc.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_OrderHistoryDescription");
			CreateOrderButton.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_CreateNewOrderLabel");

			SetTextColors();
		}

		private void SetTextColors()
		{
			var darkGreyColor = Android.Graphics.Color.ParseColor("#333333");
			var greyColor = Android.Graphics.Color.ParseColor("#4d4d4d");
			MomsOrderTitle.SetTextColor(darkGreyColor);
			MomsOrderDesc.SetTextColor(greyColor);
			orderHistoryLoadingErrorTextView.SetTextColor(greyColor);
		}

		private void OrderSelected_Click(System.Object sender, ExpandableListView.ChildClickEventArgs e)
		{
			// The group and child positions pick the order from the adapter's grouped data, and
			// its orderNumber is passed on as the "Order_Number" extra.
			var x = adapter.GetOrder(e.GroupPosition, e.ChildPosition);
			Bundle extras = new Bundle();
		    extras.PutString("Order_Number", x.orderNumber);
			Intent intent = new Intent(this.Activity, typeof(MomsOnTheMoveOrdersDetailActivity));
			intent.PutExtras(extras);
			StartActivity(intent);
		}

		private async void GetOrders()
		{
			orderHistoryProgressBar.Visibility = ViewStates.Visible;

			var response = await _momsOnTheMoveService.GetOrderHistory(CTS.Token);

			// A null response and any status other than Ok are both treated as a load failure.
			if (response != null && response.Status == ServiceResponseStatus.Ok)
			{
				orderHistoryLoadingErrorTextView.Visibility = ViewStates.Gone;
				orderHistory = response.Data;
			}
			else
			{
				// Clear empties the list in place, and the adapter holds this same instance from
				// the previous load.
				orderHistory.Clear();
				orderHistoryLoadingErrorTextView.Visibility = ViewStates.Visible;
			}
			adapter.orderHistoryList = orderHistory;
			// Setting the adapter again rebinds the expandable list before the change
			// notification.
			orderHistoryListView.SetAdapter(adapter);
			adapter.NotifyDataSetChanged();
			// The spinner is hidden after both success and failure.
			orderHistoryProgressBar.Visibility = ViewStates.Gone;
		}

		private void CreateOrderButton_Click(object sender, EventArgs e)
		{
			Intent intent = new Intent(this.Activity, typeof(MomsOnTheMoveInfoActivity));
			StartActivity(intent);
		}
	}
}
