/*
 * Binds a list of health savings account balances into recycler rows, one row per account. The
 * adapter inflates each row once into a view holder that caches the row's child views. On each
 * bind it fills four amounts through the shared currency formatter, then picks a bank logo or a
 * text link from the account's source-system description. The link helpers attach click handlers
 * that either log an analytics action and open another app, or start a web view activity for usage
 * help. Both handlers reach the host through the activity passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using Java.Lang;
using XamSvg;
using XamSvg.Shared.Cross;
using static Android.Support.V4.View.ViewPager;
using static Android.Widget.AbsListView;

namespace CrossCarrier.Droid
{
	public class FinancialBalanceAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Hosting activity. It loads the SVG logo's resources, launches the external app and
		/// starts the help activity, so it must stay valid as long as rows can be clicked.
		/// </summary>
		public Android.App.Activity _activity;
		/// <summary>
		/// The constructor replaces this empty list with the caller's list reference. ItemCount and
		/// binding therefore follow whatever the caller later puts in it.
		/// </summary>
		private List<FinancialAccount> hsaList = new List<FinancialAccount>();

		public FinancialBalanceAdapter(List<FinancialAccount> hsaList, Android.App.Activity activity)
		{
			this.hsaList = hsaList;
			_activity = activity;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// attachToRoot is false so the recycler, not the parent, adds the row. The holder
			// looks up and caches every child view once here.
			return new FinancialBalanceViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.financialbalancerow, parent, false));
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// as would give null for another holder type, but OnCreateViewHolder only creates this
			// type.
			FinancialBalanceViewHolder vh = holder as FinancialBalanceViewHolder;

			var balanceObject = hsaList[position];
			vh.title.Text = "Health Savings Account";

			vh.CurrentBalanceLabel.Text = "Current Balance";
			vh.CurrentBalanceAmount.Text = Format.AsCurrency(balanceObject.CurrentBalance);

			vh.AvailableBalanceLabel.Text = "Available Balance";
			vh.AvailableBalanceAmount.Text = Format.AsCurrency(balanceObject.YourBalance);

			vh.InvestmentBalanceLabel.Text = "Investment Balance";
			vh.InvestmentBalanceAmount.Text = Format.AsCurrency(balanceObject.CashBalance);

			// The total has no separate label; "TOTAL " is put in front of the amount instead,
			// e.g. a total of 1250 shows as "TOTAL " plus the formatted 1250.
			vh.TotalBalanceLabel.Text = "";
			vh.TotalBalanceAmount.Text = "TOTAL " + Format.AsCurrency(balanceObject.TotalBalance);

			// The null check runs first because Contains on a null description would throw, and
			// the match is case-sensitive. Matching accounts get the SVG logo as the row
			// background, with a spoken description for screen readers; the others set up the
			// underlined link.
			if ((balanceObject.sourceSystemTypeCode.desc != null) && balanceObject.sourceSystemTypeCode.desc.Contains("Synevan"))
			{
				SvgBitmapDrawable svgSynevan = SvgFactory.GetDrawable(_activity.Resources, Resource.Drawable.synevan, 0, 0, null, true, SvgFillMode.Resize);

				vh.logo.Background = svgSynevan;
				vh.logo.ContentDescription = "Synevan Bank Member F D I C";
			}
			else
			{
                formHSALinks(vh.HSALink);
			}

			// Runs for every row, whichever branch was taken, and itself calls formHSALinks again
			// on the same link view.
			formUseHSA(vh.HowToUseMyHSALink, vh.HowToUseMyHSA , vh.HSALink);
		}

		public override int ItemCount
		{
			get { return hsaList.Count; }
		}

		/// <summary>
		/// Shows the underlined link text, makes it visible and wires the click. Removing the
		/// handler before adding it leaves exactly one subscription when a recycled row is bound
		/// again, so one tap opens the app once.
		/// </summary>
		public void formHSALinks(TextView txtView)
		{
			txtView.Text = "";
			txtView.TextFormatted = Android.Text.Html.FromHtml("<u>Synevan Bank</u>");
			txtView.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
			txtView.Visibility = ViewStates.Visible;

			txtView.Click -= txtView_Click;
			txtView.Click += txtView_Click;
        }

		/// <summary>
		/// async void because event handlers return void. The analytics action is recorded before
		/// the await, so it is logged even if opening the app fails afterwards.
		/// </summary>
		private async void txtView_Click(object sender, EventArgs e)
        {
			Com.Adobe.Mobile.Analytics.TrackAction("dordedex:health4me:accounts:view all accounts:open synevan bank", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:accounts:view all accounts:open synevan bank"));

			await AndroidCommonUtils.OpenUpdateApp("optumbankapp", _activity);
		}

		/// <summary>
		/// Shows the static heading and turns txtView into an underlined, clickable link that
		/// starts the help screen. It uses the same remove-then-add pattern so rebinding doesn't
		/// stack handlers, and finally sets up the bank link.
		/// </summary>
		public  void formUseHSA(TextView txtView, TextView staticView, TextView synevanLink)
		{
			staticView.Visibility = ViewStates.Visible;
			txtView.Text = "";
			txtView.TextFormatted = Android.Text.Html.FromHtml("<u>How to Use My HSA</u>");
			txtView.Clickable = true;
			txtView.Click -= HowToUseHSA_Click;
			txtView.Click += HowToUseHSA_Click;

            formHSALinks(synevanLink);
        }

		/// <summary>
		/// Passes "HSA" under the "type" extra key for the started activity to read.
		/// </summary>
		void HowToUseHSA_Click(object sender, EventArgs e)
		{
			var intent = new Android.Content.Intent(_activity, typeof(FinancialAccountTypeWebViewActivity));
			intent.PutExtra("type", "HSA");
			_activity.StartActivity(intent);
		}

		/// <summary>
		/// Caches each row's child views so binding avoids repeated FindViewById lookups. The casts
		/// throw InvalidCastException if the layout holds another view type at an id.
		/// </summary>
		public class FinancialBalanceViewHolder : RecyclerView.ViewHolder
		{
			public ImageView logo { get; private set; }
			public TextView title { get; private set; }

			public TextView CurrentBalanceLabel { get; private set; }
			public TextView CurrentBalanceAmount { get; private set; }

			public TextView AvailableBalanceLabel { get; private set; }
			public TextView AvailableBalanceAmount { get; private set; }

			public TextView InvestmentBalanceLabel { get; private set; }
			public TextView InvestmentBalanceAmount { get; private set; }

			public TextView TotalBalanceLabel { get; private set; }
			public TextView TotalBalanceAmount { get; private set; }

			public TextView HSALink { get; private set; }
			public TextView HowToUseMyHSALink { get; private set; }

            public View HsaSeperator {get; private set;}
			public TextView HowToUseMyHSA { get; private set; }

			public FinancialBalanceViewHolder(View itemView) : base(itemView)
			{
				logo = (ImageView)itemView.FindViewById(Resource.Id.logoImageView);

				title = (TextView)itemView.FindViewById(Resource.Id.titleTextView);

				CurrentBalanceLabel = (TextView)itemView.FindViewById(Resource.Id.currentBalanceLabelTextView);
				CurrentBalanceAmount = (TextView)itemView.FindViewById(Resource.Id.currentBalanceAmountTextView);

				AvailableBalanceLabel = (TextView)itemView.FindViewById(Resource.Id.availableBalanceLabelTextView);
				AvailableBalanceAmount = (TextView)itemView.FindViewById(Resource.Id.availableBalanceAmountTextView);

				InvestmentBalanceLabel = (TextView)itemView.FindViewById(Resource.Id.investmentBalanceLabelTextView);
				InvestmentBalanceAmount = (TextView)itemView.FindViewById(Resource.Id.investmentBalanceAmountTextView);

				TotalBalanceLabel = (TextView)itemView.FindViewById(Resource.Id.totalBalanceLabelTextView);
				TotalBalanceAmount = (TextView)itemView.FindViewById(Resource.Id.totalBalanceAmountTextView);

				HSALink			   = (TextView)itemView.FindViewById(Resource.Id.financialBalanceHSALinkTextView);
				HowToUseMyHSA      = (TextView)itemView.FindViewById(Resource.Id.howToUseHSAtextView);
				HowToUseMyHSALink  = (TextView)itemView.FindViewById(Resource.Id.financialBalanceHowToUseMyHSALinkTextView);
                // Fonts and the separator colour don't depend on the bound account, so they are
                // set once per holder rather than on every bind.
                HowToUseMyHSA.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);
                HsaSeperator = itemView.FindViewById(Resource.Id.financialBalanceHSALinkView);
                HsaSeperator.SetBackgroundColor(BrandManager.GetColoredBreakLinesColor());
				title.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
				TotalBalanceAmount.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
			}
		}
	}
}
