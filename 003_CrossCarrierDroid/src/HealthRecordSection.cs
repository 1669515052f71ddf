/*
 * Dashboard card showing up to two health record events. The constructor leaves the card in its
 * error state with the view-all button disabled. UpdateHealthRecordSection fetches records through
 * the resolved IHRService and stores a sorted copy in DataHolder. It then fills the card through
 * SetHealthRecordData or shows the error text. UpdateSection puts the card back into the error
 * state without fetching. SetHealthRecordData looks up its views on every call and wires the
 * view-all button. A click on that button starts a reporting fetch and opens the full record
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

using CrossCarrier.Droid.IHR;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
    public class HealthRecordSection : LinearLayout
    {
        View parentView;
        /// <summary>
        /// Looked up only in SetHealthRecordData, so it stays null until data has been shown once.
        /// </summary>
        LinearLayout cardContainer;
        LinearLayout ihr_card_container_event1;
        LinearLayout ihr_card_container_event2;
        Context context;

        Button viewAllHealthRecordsButton;

        TextView errorIndicator;
        TextView prescitpionTitle;

        LinearLayout indicatorContainer;
        /// <summary>
        /// Resolved again at the start of each UpdateHealthRecordSection call.
        /// </summary>
        IHRService _mIHRService;


        private TextView event_tv;
        private TextView date_tv;
        private TextView event_tv1;
        private TextView date_tv1;
        private TextView event_desc1;
        private TextView event_desc;
        private View ihr_circle1;
        private View ihr_circle2;

        public HealthRecordSection(Context context) : base(context)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService("layout_inflater");
            this.context = context;
            parentView = inflater.Inflate(Resource.Layout.healthrecord_card, null);

            indicatorContainer = (LinearLayout)parentView.FindViewById(Resource.Id.ihr_indicator_container);
            errorIndicator = (TextView)parentView.FindViewById(Resource.Id.ihr_error_container);
            errorIndicator.Text = Localization.SharedLocalization.GetString("Common_IHRError");

            // The card starts in the error state with the loading indicator hidden.
            errorIndicator.Visibility = ViewStates.Visible;
            indicatorContainer.Visibility = ViewStates.Gone;

            prescitpionTitle = (TextView)parentView.FindViewById(Resource.Id.ihr_title);
            prescitpionTitle.Text = Localization.SharedLocalization.GetString("Health_Record");


            viewAllHealthRecordsButton = (Button)parentView.FindViewById(Resource.Id.PTRViewAllButton);
            viewAllHealthRecordsButton.SetTextColor(BrandManager.GetPrimaryColor());
            // Stays disabled until SetHealthRecordData attaches the click handler.
            viewAllHealthRecordsButton.Enabled = false;
            viewAllHealthRecordsButton.Text = Localization.SharedLocalization.GetString("View_All_Health_Record");
            viewAllHealthRecordsButton.Background = BrandManager.GetStandardBackgroundForWhiteView(context);
            this.AddView(parentView);
        }

        /// <summary>
        /// It awaits nothing, so it runs synchronously. It ends with the card hidden, the indicator
        /// gone, the button disabled and the error text visible.
        /// </summary>
        public async void UpdateSection(CancellationToken cToken)
        {
            HideErrorMessage();
            HideCardView();
            indicatorContainer.Visibility = ViewStates.Gone;
            ShowErrorMessage();
        }

        public void ShowErrorMessage()
        {
            errorIndicator.Visibility = ViewStates.Visible;
        }

        public void HideErrorMessage()
        {
            errorIndicator.Visibility = ViewStates.Gone;
        }

        public void HideCardView() 
        {
            // Before any data has been shown, cardContainer is null and only the button is
            // disabled.
            if (null != cardContainer)
            {
                cardContainer.Visibility = ViewStates.Gone;
            }
            viewAllHealthRecordsButton.Enabled = false;
        }

		public string GetTitle()
		{
			return Localization.SharedLocalization.GetString("Health_Record");
		}

        /// <summary>
        /// The indicator is visible only during the fetch. The error text appears for a null
        /// response, a non-success status, null or empty data, or an empty sorted list.
        /// </summary>
        public async void UpdateHealthRecordSection(CancellationToken cToken)
        {
            _mIHRService = App.Resolve<IHRService>();

            HideErrorMessage();

            indicatorContainer.Visibility = ViewStates.Visible;

            // Passes false here; InvokeIHRServieForReporting passes true.
            ServiceResponse<List<HealthRecord>> healthInfoRecordResponse = await _mIHRService.GetHealthInfoRecord(cToken, false);

            indicatorContainer.Visibility = ViewStates.Gone;

            if (null != healthInfoRecordResponse && healthInfoRecordResponse.Status == ServiceResponseStatus.Success)
            {
                List<Model.HealthRecord> healthRecords = healthInfoRecordResponse.Data;

                if (null != healthRecords && healthRecords.Count > 0)
                {
                    // The shared DataHolder list is replaced whenever the service returns at least
                    // one record, before any view changes.
                    DataHolder.DataHolder.Instance.iHealthRecordList = APIUtilities.BuildSortedList(healthRecords);

                    // The sorted result is checked again; if it is empty, the error text is shown.
                    if (DataHolder.DataHolder.Instance.iHealthRecordList.Count > 0)
                    {
						SetHealthRecordData(DataHolder.DataHolder.Instance.iHealthRecordList);
                    }
                    else
                    {
						ShowErrorMessage();
                    }
                }
                else
                {
					ShowErrorMessage();
                }
            }
            else
            {
				ShowErrorMessage();
            }
        }

        /// <summary>
        /// Reads healthRecordList[0] without checking, so callers here pass only non-empty lists.
        /// </summary>
        public void SetHealthRecordData(List<HealthRecord> healthRecordList)
        {
            cardContainer = (LinearLayout)parentView.FindViewById(Resource.Id.ihr_card_container);
            cardContainer.Visibility = ViewStates.Visible;

            ihr_card_container_event1 = (LinearLayout)parentView.FindViewById(Resource.Id.ihr_card_container_event1);
            ihr_card_container_event2 = (LinearLayout)parentView.FindViewById(Resource.Id.ihr_card_container_event2);

            // Removing before adding keeps exactly one handler when data is shown more than once,
            // so one click opens one screen.
            viewAllHealthRecordsButton.Click -= HealthRecordsButton_Click;
            viewAllHealthRecordsButton.Click += HealthRecordsButton_Click;
            viewAllHealthRecordsButton.Enabled = true;


            event_tv = (TextView)parentView.FindViewById(Resource.Id.event_date_tv);
            date_tv = (TextView)parentView.FindViewById(Resource.Id.month_tv);
            event_tv1 = (TextView)parentView.FindViewById(Resource.Id.event_date_tv1);
            date_tv1 = (TextView)parentView.FindViewById(Resource.Id.month_tv1);
            event_desc = (TextView)parentView.FindViewById(Resource.Id.desc_tv);
            event_desc1 = (TextView)parentView.FindViewById(Resource.Id.desc_tv_1);
            ihr_circle1 = (View)parentView.FindViewById(Resource.Id.ihr_circle);
            ihr_circle2 = (View)parentView.FindViewById(Resource.Id.ihr_circle2);
            errorIndicator.Visibility = ViewStates.Gone;

            // A null first entry blanks the first row and hides its circle, but leaves that row's
            // container visible.
            if (healthRecordList[0] != null)
            {
                DateTime dateFalse;
                // DateTime.Parse uses the current culture and throws on text it cannot read. In an
                // English culture the result is shown as, for example, "Mar 05".
                dateFalse = DateTime.Parse(healthRecordList[0].Date);

                date_tv.Text = String.Format("{0:MMM dd}", dateFalse);
                event_tv.Text = healthRecordList[0].eventName;
                event_desc.Text = healthRecordList[0].Category;

            }else{
                date_tv.Text = string.Empty;
                event_tv.Text = string.Empty;
                event_desc.Text = string.Empty;
                ihr_circle1.Visibility = ViewStates.Gone;
            }
            // The second row is filled only when a second non-null record exists. Otherwise its
            // container and circle are hidden; a one-record list shows just the first event.
            if (healthRecordList.Count>1 && healthRecordList[1] != null)
            {
				DateTime dateFalse;

				dateFalse = DateTime.Parse(healthRecordList[1].Date);


				date_tv1.Text = String.Format("{0:MMM dd}", dateFalse);
				event_tv1.Text = healthRecordList[1].eventName;
				event_desc1.Text = healthRecordList[1].Category;

            }
            else
            {
                ihr_card_container_event2.Visibility = ViewStates.Gone;

				date_tv1.Text = string.Empty;
				event_tv1.Text = string.Empty;
				event_desc1.Text = string.Empty;
				ihr_circle2.Visibility = ViewStates.Gone;
            }

        }

        void HealthRecordsButton_Click(object sender, EventArgs e)
        {
            // Not awaited, so the record screen opens at once while the reporting fetch continues.
            InvokeIHRServieForReporting();
            Intent intent = new Intent(context, typeof(HealthRecordInformationActivity));
            context.StartActivity(intent);
          
        }

        /// <summary>
        /// A newly created CancellationToken can never be cancelled, so this fetch runs until it
        /// finishes or fails.
        /// </summary>
        public async Task InvokeIHRServieForReporting()
        {
            await App.Resolve<IHRService>().GetHealthInfoRecord(new CancellationToken(), true);

        }
    }
}
