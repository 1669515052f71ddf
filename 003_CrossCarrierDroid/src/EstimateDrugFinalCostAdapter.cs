/*
 * Shows a list of drug cost entries in a RecyclerView, where each entry is either a drug title row
 * or a pharmacy pricing row. Both kinds share one inflated layout and one view holder. Each bind
 * fills in text and then calls itemViewsHandling to show one section and hide the other.
 * OnCreateViewHolder sets the first visibility from isLowerCostView. Binding then overwrites it
 * each time, because holders are reused across both kinds of entry. The question-mark button on
 * pricing rows opens an info dialog built from _Context.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using Format = CrossCarrier.Utilities.Format;
using Java.Lang;
using StringBuilder = System.Text.StringBuilder;
using XamSvg;
using XamSvg.Shared;

namespace CrossCarrier.Droid
{
    public class EstimateDrugFinalCostAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Each entry should carry DrugTitleInfo or DrugPricingDetails. DrugTitleInfo wins when
        /// both are set, and an entry with neither leaves the holder's views as they were.
        /// </summary>
        private List<EstimateDrugCostList> data;
        /// <summary>
        /// Used to load the retail button drawable while binding and to build the info dialog on
        /// click.
        /// </summary>
        Context _Context;
        /// <summary>
        /// Picks which alerts appear: title-level alerts in drugAlertLisTextView when false,
        /// pricing-level alerts in coverageAlertTextView when true.
        /// </summary>
        public bool isLowerCostView;
        private EstimateDrugCostFinalActivity activity;
        /// <summary>
        /// When non-empty, this replaces the pharmacy name on every pricing row that is not mail
        /// order.
        /// </summary>
        private string defaultPharmacyName;

        /// <summary>
        /// Holds both the title views and the pricing card views of one layout; which set is
        /// visible is decided at bind time.
        /// </summary>
        public class EstimateDrugCostFinalViewHolder : RecyclerView.ViewHolder
        {
            public TextView rxNameTextView { get; private set; }
            public TextView typeTextView { get; private set; }
            public TextView daysSupplyTextView { get; private set; }
            public TextView quantityTextView { get; private set; }
            public TextView totalCostLabelTextView { get; private set; }
            public TextView totalCostValueTextView { get; private set; }
            public TextView youPayLabelTextView { get; private set; }
            public TextView youPayValueTextView { get; private set; }
            public Button questionmark_Btn { get; private set; }
            public TextView planPayLabelTextView { get; private set; }
            public TextView planPayValueTextView { get; private set; }
            public CardView durgListCardView { get; private set; }
            public CardView synevanRxSavingsLayout { get; private set; }
            public TextView rxYearlySavingsLabel { get; private set; }
            public Button rxYearlySavingsValue { get; private set; }
            public TextView coverageAlertTextView { get; private set; }
            
            public TextView nameTextView { get; private set; }
            public TextView chemicalNameTextView { get; private set; }
            public TextView finalOrderLabelTextView { get; private set; }
            public TextView drugAlertLisTextView { get; private set; }

            /// <summary>
            /// Every bind path ends by setting this view to Gone, because itemViewsHandling hides
            /// it in all of its branches.
            /// </summary>
            public TextView talkwithDoctortext;

            /// <summary>
            /// The lookups run once per holder so that binding does not search the view tree again;
            /// an id missing from the layout leaves its property null.
            /// </summary>
            public EstimateDrugCostFinalViewHolder(View itemView) : base(itemView)
            {
                rxNameTextView = itemView.FindViewById<TextView>(Resource.Id.rxNameTextView);
                typeTextView = itemView.FindViewById<TextView>(Resource.Id.typeTextView);
                daysSupplyTextView = itemView.FindViewById<TextView>(Resource.Id.daysSupplyTextView);
                quantityTextView = itemView.FindViewById<TextView>(Resource.Id.quantityTextView);
                totalCostLabelTextView = itemView.FindViewById<TextView>(Resource.Id.totalCostLabelTextView);
                totalCostValueTextView = itemView.FindViewById<TextView>(Resource.Id.totalCostValueTextView);
                youPayLabelTextView = itemView.FindViewById<TextView>(Resource.Id.youPayLabelTextView);
                youPayValueTextView = itemView.FindViewById<TextView>(Resource.Id.youPayValueTextView);
                questionmark_Btn = itemView.FindViewById<Button>(Resource.Id.questionmark_Btn);
                planPayLabelTextView = itemView.FindViewById<TextView>(Resource.Id.planPayLabelTextView);
                planPayValueTextView = itemView.FindViewById<TextView>(Resource.Id.planPayValueTextView);
                durgListCardView = itemView.FindViewById<CardView>(Resource.Id.drugListCardView);
                synevanRxSavingsLayout = itemView.FindViewById<CardView>(Resource.Id.synevanRxSavingsLayout);
                rxYearlySavingsLabel = itemView.FindViewById<TextView>(Resource.Id.rxYearlySavingsLabel);
                rxYearlySavingsValue = itemView.FindViewById<Button>(Resource.Id.rxYearlySavingsValue);

                coverageAlertTextView = itemView.FindViewById<TextView>(Resource.Id.coverageAlertTextView);
                nameTextView = itemView.FindViewById<TextView>(Resource.Id.nameTextView);
                chemicalNameTextView = itemView.FindViewById<TextView>(Resource.Id.chemicalNameTextView);
                finalOrderLabelTextView = itemView.FindViewById<TextView>(Resource.Id.finalOrderLabelTextView);
                drugAlertLisTextView = itemView.FindViewById<TextView>(Resource.Id.drugAlertLisTextView);
                talkwithDoctortext = itemView.FindViewById<TextView>(Resource.Id.talkwithDoctortext);
            }

        }
        /// <summary>
        /// The list is kept by reference, so ItemCount and binding read whatever the list holds at
        /// the time they run; it must not be null.
        /// </summary>
        public EstimateDrugFinalCostAdapter(List<EstimateDrugCostList> data, Context context,bool isLowerCostScreen, string defaultPharmacyName)
        {
            this.data = data;
            this._Context = context;
            this.isLowerCostView = isLowerCostScreen;
            this.defaultPharmacyName = defaultPharmacyName;
        }

        public override int ItemCount
        {
            get
            {
                return data.Count;
            }
        }

        /// <summary>
        /// Fills a recycled holder for the entry at position, choosing the title or pricing branch
        /// by which detail object is non-null.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (data[position].DrugTitleInfo!=null)
            {
                EstimateDrugCostFinalViewHolder _holder = holder as EstimateDrugCostFinalViewHolder;
                _holder.nameTextView.Text = data[position].DrugTitleInfo.DrugName;
                _holder.chemicalNameTextView.Text = data[position].DrugTitleInfo.Chemcial;
                _holder.finalOrderLabelTextView.Text = data[position].DrugTitleInfo.DrugType;
                // Title alerts are gathered only outside the lower-cost view and only when the
                // list has at least one item.
                if (!isLowerCostView && data[position].DrugTitleInfo.CoverageAlerts != null && data[position].DrugTitleInfo.CoverageAlerts.Count > 0)
                {
                    // Each alert is appended with a trailing newline and skipped if the text so
                    // far already contains it, e.g. ["A","A","B"] gives "A\nB\n"; since Contains
                    // matches substrings, "Limit" after "Quantity Limit" is skipped too.
                    string mString = "";
                    for (int itemIndex = 0; itemIndex < data[position].DrugTitleInfo.CoverageAlerts.Count; itemIndex++)
                    {
                        if (!mString.Contains(data[position].DrugTitleInfo.CoverageAlerts[itemIndex]))
                            mString = mString + data[position].DrugTitleInfo.CoverageAlerts[itemIndex] + "\n";

                    }
                    _holder.drugAlertLisTextView.Text = mString;
                }
                else
                {
                    // Outside the lower-cost view, itemViewsHandling below makes this view Visible
                    // again, now showing empty text.
                    _holder.drugAlertLisTextView.Text = string.Empty;
                    _holder.drugAlertLisTextView.Visibility = ViewStates.Gone;
                    _holder.talkwithDoctortext.Visibility = ViewStates.Gone;
                }

                // Runs after the text is set so that visibility is settled for a title row
                // whatever the holder last showed.
                itemViewsHandling(true, _holder);

            }
            else if(data[position].DrugPricingDetails!=null)
            {
               // DrugPriceDetails is read without a null check, so a pricing entry must carry it.
               DrugEstimateFinalPrice estimateDrugDetails = data[position].DrugPricingDetails.DrugPriceDetails;
               EstimateDrugCostFinalViewHolder _holder = holder as EstimateDrugCostFinalViewHolder;            
                // Only an exact "Mail Order" match takes this branch; any other value, null
                // included, is styled as retail.
                if (estimateDrugDetails.priceType=="Mail Order")
                {
                    _holder.rxNameTextView.Text = "SynevanRx";
                    _holder.typeTextView.Text = "Mail Service";
                    // Colours are set on every bind because a reused holder keeps the colour from
                    // its previous row: blue for mail order, dark green for retail.
                    _holder.totalCostValueTextView.SetTextColor(Color.Blue);
                    _holder.rxYearlySavingsLabel.Text = "SynevanRx Savings";
                }
                else
                {
                    // Name order is defaultPharmacyName, then the entry's pharmacyName, then the
                    // literal "Retail" when both are empty.
                    if (!string.IsNullOrEmpty(defaultPharmacyName))
                    {
                        _holder.rxNameTextView.Text = defaultPharmacyName;
                    }
                    else
                    {
                        _holder.rxNameTextView.Text = (string.IsNullOrEmpty(estimateDrugDetails.pharmacyName)) ? "Retail" : estimateDrugDetails.pharmacyName;
                    }
                        
                    _holder.questionmark_Btn.Visibility = ViewStates.Gone;
                    _holder.typeTextView.Text = "Retail";
                    _holder.totalCostValueTextView.SetTextColor(Color.DarkGreen);
                    _holder.rxYearlySavingsLabel.Text = "Retail Savings";
                    // Loads the rounded green selector through SvgFactory and uses it as the
                    // button background on retail rows.
                    var dawable = SvgFactory.GetDrawable(_Context.Resources, Resource.Drawable.custom_btn_rounded_green_selector);
                    _holder.questionmark_Btn.Background = dawable;
                }

                // For example daysSupply 30 gives "30 Day Supply" and quantity 60 gives "Quantity:
                // 60".
                _holder.daysSupplyTextView.Text = estimateDrugDetails.daysSupply + " Day Supply";
                _holder.quantityTextView.Text = "Quantity: " + estimateDrugDetails.quantity;

                _holder.totalCostValueTextView.Text = Format.AsCurrency(estimateDrugDetails.totalCostStr);
                _holder.youPayValueTextView.Text = Format.AsCurrency(estimateDrugDetails.youPayStr);
                _holder.planPayValueTextView.Text = Format.AsCurrency(estimateDrugDetails.planPayStr);
                _holder.totalCostLabelTextView.Text = "Total Cost";
                _holder.youPayLabelTextView.Text = "You Pay:";
                _holder.planPayLabelTextView.Text = "Paid By Plan:";
                // Removing before adding keeps exactly one subscription on a reused button; the
                // handler is this adapter's method, so the removal matches an earlier add.
                _holder.questionmark_Btn.Click -= Questionmark_Btn_Click;
                _holder.questionmark_Btn.Click += Questionmark_Btn_Click;
                // Hides the title views and shows the pricing card for this row.
                itemViewsHandling(false, _holder);
               
                // The savings card is shown only for a nonzero yearly saving, with the formatted
                // amount followed by "/year".
                if (!estimateDrugDetails.yearlySavings.Equals(0))
                {
                    _holder.synevanRxSavingsLayout.Visibility = ViewStates.Visible;
                    _holder.rxYearlySavingsValue.Text = Format.AsCurrency(estimateDrugDetails.yearlySavings) + "/year";
                }
                else
                {
                    _holder.synevanRxSavingsLayout.Visibility = ViewStates.Gone;
                }
                //Displaying alert text only when there are alerts and it is a lower cost screen
                if(isLowerCostView && estimateDrugDetails.coverageAlerts!=null && estimateDrugDetails.coverageAlerts.Count>0)
                {
                    // Alerts are joined with newlines and no trailing newline, e.g. ["A","B"]
                    // gives "A\nB"; unlike the title branch, duplicates are kept.
                    string finalString = string.Empty;
                    foreach (string alert in estimateDrugDetails.coverageAlerts)
                    {
                        if (finalString.Length == 0)
                        {
                            finalString = alert;
                        }
                        else
                        {
                            finalString = finalString + "\n" + alert;
                        }
                    }
                    _holder.coverageAlertTextView.Text = finalString;
                    _holder.coverageAlertTextView.Visibility = ViewStates.Visible;
                }
                else
                {
                    _holder.coverageAlertTextView.Visibility = ViewStates.Gone;
                }

            }
        }

        /// <summary>
        /// Builds the dialog from _Context; when it is null the click does nothing.
        /// </summary>
        private void Questionmark_Btn_Click(object sender, EventArgs e)
        {
            if (_Context != null)
            {
                Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(_Context);
                TextView warningText = new TextView(_Context);

                string _defaultString = _Context.Resources.GetString(Resource.String.infoTextPart1);
                // The resource text is followed by an HTML anchor, and LinkMovementMethod makes
                // that link tappable inside the TextView.
                warningText.TextFormatted = Html.FromHtml(_defaultString + "<a href=\"http://www.pharmacy.example\">SynevanRx.com</a> ");
                warningText.MovementMethod = LinkMovementMethod.Instance;
                // SetPadding takes pixel values, so the spacing around the text varies with screen
                // density.
                warningText.SetPadding(50, 50, 50, 50);
                
                // Link colour follows the brand's primary colour instead of the default link
                // colour.
                warningText.SetLinkTextColor(BrandManager.GetPrimaryColor());

                dialog.SetView(warningText);

                // An AlertDialog closes itself when its neutral button is tapped, so the callback
                // needs no dismiss call.
                dialog.SetNeutralButton("OK", delegate
                {
                    doNothing();
                });
                dialog.Create().Show();
            }
        }

        void doNothing()
        {
            //do nothing. Just to dimiss the dialog
        }

        /// <summary>
        /// Every row inflates the same layout whatever viewType is; passing false lets the
        /// RecyclerView attach the view to parent itself.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;
           
            itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.drug_cost_final_list_item_view, parent, false);


            EstimateDrugCostFinalViewHolder viewHolder = new EstimateDrugCostFinalViewHolder(itemView);
                  

            // Sets the first visibility and chemical name colour from the mode; itemViewsHandling
            // resets visibility on each bind.
            if (!isLowerCostView)
            {
                //This enables the alerts/mesages about the drugs
                viewHolder.drugAlertLisTextView.Visibility = ViewStates.Visible;
                viewHolder.chemicalNameTextView.SetTextColor(Color.Black);
            }
            else
            {
                viewHolder.drugAlertLisTextView.Visibility = ViewStates.Gone;
                viewHolder.talkwithDoctortext.Visibility = ViewStates.Gone;
            }

            return viewHolder;
        }

        /// <summary>
        /// Shows the title views and hides the pricing card when isTitle is true, and the reverse
        /// when false; callers run it after setting text so that a reused holder never keeps the
        /// other row kind's layout.
        /// </summary>
        public void itemViewsHandling(bool isTitle, EstimateDrugCostFinalViewHolder viewHolder)
        {
            if (isTitle)
            {
                //restoring after binding
                viewHolder.nameTextView.Visibility = ViewStates.Visible;
                viewHolder.finalOrderLabelTextView.Visibility = ViewStates.Visible;
                viewHolder.chemicalNameTextView.Visibility = ViewStates.Visible;
                viewHolder.durgListCardView.Visibility = ViewStates.Gone;
                if (!isLowerCostView)
                {
                    viewHolder.drugAlertLisTextView.Visibility = ViewStates.Visible;
                    viewHolder.talkwithDoctortext.Visibility = ViewStates.Gone;
                }
                else
                {
                    // In the lower-cost view a title row shows only the drug name and the type
                    // label, drawn orange red at 16 dip.
                    viewHolder.chemicalNameTextView.Visibility = ViewStates.Gone;
                    viewHolder.finalOrderLabelTextView.SetTextColor(Color.OrangeRed);
                    viewHolder.finalOrderLabelTextView.SetTextSize(Android.Util.ComplexUnitType.Dip, 16);
                    viewHolder.talkwithDoctortext.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                // A pricing row hides every title view, the alert list included, so that only the
                // card is visible.
                viewHolder.nameTextView.Visibility = ViewStates.Gone;
                viewHolder.finalOrderLabelTextView.Visibility = ViewStates.Gone;
                viewHolder.chemicalNameTextView.Visibility = ViewStates.Gone;
                viewHolder.durgListCardView.Visibility = ViewStates.Visible;
                viewHolder.drugAlertLisTextView.Visibility = ViewStates.Gone;
                viewHolder.talkwithDoctortext.Visibility = ViewStates.Gone;
            }
        }
    }
}
