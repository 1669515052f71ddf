/*
 * Shows one benefit card per plan member in a recycler, each with up to four progress sections and
 * an optional lifetime orthodontics section. On bind, the adapter picks the member's tier entry
 * whose coverage type equals Tier. For each of deductible, out-of-pocket, second out-of-pocket
 * maximum and copay maximum, it turns the remaining and applied amounts into a bar percentage and
 * two currency captions, and hides the section when its data is missing. The coverage plan passed
 * in only decides whether the out-of-pocket heading is renamed for dental. The view holder looks
 * up every child view once, colours the bars and fills localized default texts that binding then
 * overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrossCarrier.Model;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.App;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using CrossCarrier.Droid;
using Android.Content;
using Android.Graphics;
using CrossCarrier.Localizations;
using static Android.Widget.RelativeLayout;
using CrossCarrier.Enums;

namespace CrossCarrier.Droid
{
	[Activity(Label = "MemberPlanAdapter")]
	public class MemberPlanAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
	{
		/// <summary>
		/// Plan-level data. Binding reads only its CoverageType, so it must not be null or every
		/// bind throws.
		/// </summary>
		MemberPlanDeductible coveragePlan;
		private List<PlanMember> memberPlanList;
		private RelativeLayout deductibleRelativeLayout;
		private RelativeLayout oopRelativeLayout;
		private RelativeLayout oopm2RelativeLayout;
		private RelativeLayout coPayRelativeLayout;

		private Context context;

		/// <summary>
		/// Coverage type used to pick each member's tier entry. Changing it affects only rows bound
		/// afterwards; rows already on screen keep their content until rebound.
		/// </summary>
		public CoverageType2 Tier { get; set; }

		public MemberPlanAdapter(List<PlanMember> memberPlanList, CoverageType2 tier, Context context, MemberPlanDeductible coveragePlan)
		{
			this.memberPlanList = memberPlanList;
			this.Tier = tier;
			this.coveragePlan = coveragePlan;
			this.context = context;
		}

		public override int ItemCount
		{
			get
			{
				return memberPlanList.Count;
			}
		}

		public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
		{
			var member = memberPlanList[position];
			// FirstOrDefault yields null when no tier entry matches, and the ?. checks below then
			// hide all four sections for that member. If several entries match, only the first is
			// shown.
			var individualProgression = member.tier.FirstOrDefault(t => t.CoverageType == this.Tier);

			var vh = holder as MemberPlanViewHolder;
			// Shows first and last name separated by a space, replacing the localized placeholder
			// set in the holder.
			vh.NameTextView.Text = $"{member.demographics.name.firstName} {member.demographics.name.lastName}";

			if (individualProgression?.deductible != null)
			{
                // The maximum is not read from the data but rebuilt as remaining plus applied, so
                // the bar and the "out of" caption always agree.
                double remaining = Convert.ToDouble(individualProgression.deductible.remaining);
                double applied = Convert.ToDouble(individualProgression.deductible.applied);
				double max = remaining + applied;

				// The max > 0 guard matters because 0/0 gives NaN and Convert.ToInt32 throws on
				// NaN. Example: remaining 300, applied 700 gives max 1000, value 0.7 and a bar
				// value of 70. Convert.ToInt32 rounds half to even, so 0.125 becomes 12.
				double value = (max > 0 ? applied / max : 0);

				vh.DeductibleRelativeLayout.Visibility = ViewStates.Visible;
				vh.DeductibleProgressBar.SetValue(Convert.ToInt32(value * 100));
				// With the example amounts, the captions read formatted 300 plus " to go", and
				// formatted 700 "out of" formatted 1000.
				vh.DeductibleRemainingAmountTextView.Text = CrossCarrier.Utilities.Format.AsCurrency(remaining) + " to go";
				vh.DeductibleProgressTextView.Text = $"{CrossCarrier.Utilities.Format.AsCurrency(applied)} out of {CrossCarrier.Utilities.Format.AsCurrency(max)}";
			}
			else
			{
				// Gone, not Invisible, so the hidden section takes no space. It must be set
				// explicitly because a recycled holder keeps the visibility left by the member
				// bound before.
				vh.DeductibleRelativeLayout.Visibility = ViewStates.Gone;
            }

			// Same calculation as the deductible section, applied to the out-of-pocket amounts,
			// bar and captions.
			if (individualProgression?.oop != null)
			{
                double remaining = Convert.ToDouble(individualProgression.oop.remaining);
                double applied = Convert.ToDouble(individualProgression.oop.applied);
                double max = remaining + applied;

				double value = (max > 0 ? applied / max : 0);

				vh.OutOfPocketRelativeLayout.Visibility = ViewStates.Visible;
				vh.OutOfPocketProgressBar.SetValue(Convert.ToInt32(value * 100));
				vh.OutOfPocketRemainingAmountTextView.Text = CrossCarrier.Utilities.Format.AsCurrency(remaining) + " to go";
				vh.OutOfPocketProgressTextView.Text = $"{CrossCarrier.Utilities.Format.AsCurrency(applied)} out of {CrossCarrier.Utilities.Format.AsCurrency(max)}";
			}
			else
			{
				vh.OutOfPocketRelativeLayout.Visibility = ViewStates.Gone;
            }

			// Same calculation again, for the second out-of-pocket maximum.
			if (individualProgression?.oopmax2 != null)
			{
                double remaining = Convert.ToDouble(individualProgression.oopmax2.remaining);
                double applied = Convert.ToDouble(individualProgression.oopmax2.applied);
                double max = remaining + applied;

				double value = (max > 0 ? applied / max : 0);

				vh.OutOfPocketMax2RelativeLayout.Visibility = ViewStates.Visible;
				vh.OutOfPocketMax2ProgressBar.SetValue(Convert.ToInt32(value * 100));
				vh.OutOfPocketMax2RemainingAmountTextView.Text = CrossCarrier.Utilities.Format.AsCurrency(remaining) + " to go";
				vh.OutOfPocketMax2ProgressTextView.Text = $"{CrossCarrier.Utilities.Format.AsCurrency(applied)} out of {CrossCarrier.Utilities.Format.AsCurrency(max)}";
			}
            else
            {
                vh.OutOfPocketMax2RelativeLayout.Visibility = ViewStates.Gone;
            }

			// Same calculation for the copay maximum; here the remaining caption is filled before
			// the section is made visible, which changes nothing visible.
			if (individualProgression?.copaymax != null)
			{
				double remaining = Convert.ToDouble(individualProgression.copaymax.remaining);
				double applied = Convert.ToDouble(individualProgression.copaymax.applied);
				double max = remaining + applied;

				double value = (max > 0 ? applied / max : 0);

				vh.CoPayRemainingAmountTextView.Text = CrossCarrier.Utilities.Format.AsCurrency(remaining) + " to go";
				vh.coPayRelativeLayout.Visibility = ViewStates.Visible;
				vh.CoPayProgressBar.SetValue(Convert.ToInt32(value * 100));
				vh.CoPayProgressTextView.Text = $"{CrossCarrier.Utilities.Format.AsCurrency(applied)} out of {CrossCarrier.Utilities.Format.AsCurrency(max)}";
			}
			else
			{
				vh.coPayRelativeLayout.Visibility = ViewStates.Gone;
			}

			// Only the dental case changes this heading. Otherwise it keeps the localized
			// out-of-pocket text set when the holder was created.
			if (coveragePlan.CoverageType == DashBoardDisplayCoverageTypes.DENTAL)
			{
				vh.OutOfPocketTextView.Text = "Annual Maximum Benefit";
			}

			// let's list the Orthodontics lifetime maximum benefit for this member
			var lifetime_copay_max = member.lifetimeMaxBenefits;
			// This block reads the member-level lifetimeMaxBenefits rather than the tier entry.
			// Its summary shows the data's own maximum field, while the bar percentage is computed
			// from remaining plus applied. Example: remaining 1500, applied 500 gives 2000 and a
			// bar value of 25.
			if (lifetime_copay_max != null)
			{
				vh.lifetime_max_benefits_layout.Visibility = ViewStates.Visible;
				vh.lifetimeMaximumBenefitsLabel.Text = "Lifetime Maximum Benefit;\nOrthodontics";
				vh.lifetimeMaximumBenefitsValue.Text = $"{CrossCarrier.Utilities.Format.AsCurrency(lifetime_copay_max.remaining)} to go";
				vh.lifetimeMaximumBenefitsSummary.Text = $"{CrossCarrier.Utilities.Format.AsCurrency(lifetime_copay_max.applied)} out of {CrossCarrier.Utilities.Format.AsCurrency(lifetime_copay_max.maximum)}";

				double max1 = Convert.ToDouble(lifetime_copay_max.remaining);
				double applied1 = Convert.ToDouble(lifetime_copay_max.applied);
				double max2 = max1 + applied1;
				double value1 = (max2 > 0 ? applied1 / max2 : 0);
				vh.lifetimeMaximumBenefitsProgress.SetValue(Convert.ToInt32(value1 * 100));

				// Text colours come from the brand manager and are applied on each bind of a
				// member with lifetime data.
				vh.lifetimeMaximumBenefitsLabel.SetTextColor(BrandManager.GetFontColor());
				vh.lifetimeMaximumBenefitsValue.SetTextColor(BrandManager.GetSecondaryFontColor());
			}
			else
			{
				vh.lifetime_max_benefits_layout.Visibility = ViewStates.Gone;
			}
		}

		public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			return new MemberPlanViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.memberbenefitcard, parent, false) );
		}
	}

	/// <summary>
	/// Holds the card's child views, found once per inflated card, and reused for every member
	/// bound into it. The casts throw InvalidCastException if the layout holds another view type at
	/// an id.
	/// </summary>
	public class MemberPlanViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
	{
		public TextView NameTextView { get; private set; }
		public TextView DeductibleTextView { get; private set; }
		public TextView OutOfPocketTextView { get; private set; }

		public CCProgressBarView DeductibleProgressBar { get; private set; }
		public TextView DeductibleProgressTextView { get; private set; }
		public TextView DeductibleRemainingAmountTextView { get; private set; }

		public CCProgressBarView OutOfPocketProgressBar { get; private set; }
		public CCProgressBarView OutOfPocketMax2ProgressBar { get; private set; }
		public CCProgressBarView CoPayProgressBar { get; private set; }

		public TextView OutOfPocketProgressTextView { get; private set; }
		public TextView OutOfPocketMax2ProgressTextView { get; private set; }
		public TextView CoPayProgressTextView { get; private set; }

		public TextView OutOfPocketRemainingAmountTextView { get; private set; }
		public TextView OutOfPocketMax2RemainingAmountTextView { get; private set; }
		public TextView CoPayRemainingAmountTextView { get; private set; }

		public RelativeLayout DeductibleRelativeLayout { get; private set; }
		public RelativeLayout OutOfPocketRelativeLayout { get; private set; }
		public RelativeLayout OutOfPocketMax2RelativeLayout { get; private set; }
		public RelativeLayout coPayRelativeLayout { get; private set; }

		public TextView OutOfPocketMax2TextView { get; private set; }
		public TextView CoPayTextView { get; private set; }

		public TextView DisclaimerText { get; private set; }

		public TextView lifetimeMaximumBenefitsLabel { get; private set; }
		public TextView lifetimeMaximumBenefitsValue { get; private set; }
		public TextView lifetimeMaximumBenefitsSummary { get; private set; }
		public CCProgressBarView lifetimeMaximumBenefitsProgress { get; private set; }
		public RelativeLayout lifetime_max_benefits_layout { get; private set; }

		public MemberPlanViewHolder(View itemView) : base(itemView)
		{
			NameTextView = (TextView)itemView.FindViewById(Resource.Id.nameTextView);

			DeductibleProgressBar = (CCProgressBarView)itemView.FindViewById(Resource.Id.deductibleProgressBar);
			DeductibleRemainingAmountTextView = (TextView)itemView.FindViewById(Resource.Id.deductibleRemainingAmountTextView);
			DeductibleProgressTextView = (TextView)itemView.FindViewById(Resource.Id.deductibleProgressTextView);

			OutOfPocketProgressBar = (CCProgressBarView)itemView.FindViewById(Resource.Id.outOfPocketProgressBar);
			OutOfPocketMax2ProgressBar = (CCProgressBarView)itemView.FindViewById(Resource.Id.oops_max2_ProgressBar);
			CoPayProgressBar = (CCProgressBarView)itemView.FindViewById(Resource.Id.copay_ProgressBar);

			// Each bar gets three colour values. The first is the same for all four bars, and the
			// other two differ per section, so the sections are told apart by colour.
			DeductibleProgressBar.SetColor(new CCBarColorFill(Color.ParseColor("#E7EAE8"), Color.ParseColor("#0A54C6"), Color.ParseColor("#001168")));
			OutOfPocketProgressBar.SetColor(new CCBarColorFill(Color.ParseColor("#E7EAE8"), Color.ParseColor("#FD9B09"), Color.ParseColor("#FD6309")));
			OutOfPocketMax2ProgressBar.SetColor(new CCBarColorFill(Color.ParseColor("#E7EAE8"), Color.ParseColor("#A22A2E"), Color.ParseColor("#E32315")));
			CoPayProgressBar.SetColor(new CCBarColorFill(Color.ParseColor("#E7EAE8"), Color.ParseColor("#627D32"), Color.ParseColor("#799A3D")));

			OutOfPocketRemainingAmountTextView = (TextView)itemView.FindViewById(Resource.Id.outOfPocketRemainingAmountTextView);
			// The out-of-pocket progress caption is found under the generic progressTextView id,
			// unlike the prefixed ids of the other sections.
			OutOfPocketProgressTextView = (TextView)itemView.FindViewById(Resource.Id.progressTextView);
			OutOfPocketMax2ProgressTextView = (TextView)itemView.FindViewById(Resource.Id.oops_max2_ProgressTextView);
			OutOfPocketMax2RemainingAmountTextView = (TextView)itemView.FindViewById(Resource.Id.oops_max2_RemainingAmountTextView);
			CoPayRemainingAmountTextView = (TextView)itemView.FindViewById(Resource.Id.copay_RemainingAmountTextView);
			CoPayProgressTextView = (TextView)itemView.FindViewById(Resource.Id.copay_ProgressTextView);

			DeductibleRelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.deductibleAreaFrame);
			OutOfPocketRelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.layout_oops_max1);
			OutOfPocketMax2RelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.layout_oops_max2);
			coPayRelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.copay_layout);

			DeductibleTextView = (TextView)itemView.FindViewById(Resource.Id.deductibleTextView);
			OutOfPocketTextView = (TextView)itemView.FindViewById(Resource.Id.outOfPocketTextView);
			OutOfPocketMax2TextView = (TextView)itemView.FindViewById(Resource.Id.oops_max2_TextView);
			CoPayTextView = (TextView)itemView.FindViewById(Resource.Id.copay_TextView);

			DisclaimerText = (TextView)itemView.FindViewById(Resource.Id.coverageDisclaimerTextView);

			lifetime_max_benefits_layout = (RelativeLayout)itemView.FindViewById(Resource.Id.layout_lifetime_max_coverage);
			// Hidden from the start; binding shows it only for members that have lifetime data.
			lifetime_max_benefits_layout.Visibility = ViewStates.Gone;
			lifetimeMaximumBenefitsLabel = (TextView)itemView.FindViewById(Resource.Id.lifetimeMaximumBenefitsLabel);
			lifetimeMaximumBenefitsValue = (TextView)itemView.FindViewById(Resource.Id.lifetimeMaximumBenefitsValue);
			lifetimeMaximumBenefitsSummary = (TextView)itemView.FindViewById(Resource.Id.lifetimeMaximumBenefitsSummary);
			lifetimeMaximumBenefitsProgress = (CCProgressBarView)itemView.FindViewById(Resource.Id.lifetimeMaximumBenefitsProgress);
			lifetimeMaximumBenefitsProgress.SetColor(new CCBarColorFill(Color.ParseColor("#E7EAE8"), Color.ParseColor("#25ab20"), Color.ParseColor("#25ab20")));

			// Localized defaults for every caption. OnBindViewHolder overwrites the name, the
			// captions of visible sections and the dental heading, so the other headings and the
			// disclaimer keep these texts.
			OutOfPocketTextView.Text = Localization.SharedLocalization.GetString("Coverages_OutOfPocket");
			OutOfPocketMax2TextView.Text = Localization.SharedLocalization.GetString("Coverages_OutOfPocketMax2");
			CoPayTextView.Text = Localization.SharedLocalization.GetString("Coverages_CoPayMax");
			DeductibleTextView.Text = Localization.SharedLocalization.GetString("Coverages_Deductible");
			NameTextView.Text = Localization.SharedLocalization.GetString("Coverages_Name");

			DisclaimerText.Text = Localization.SharedLocalization.GetString("Coverages_CoverageDisclaimer");
			DeductibleRemainingAmountTextView.Text = Localization.SharedLocalization.GetString("Coverages_DeductibleRemainingAmount");
			DeductibleProgressTextView.Text = Localization.SharedLocalization.GetString("Coverages_DeductibleProgress");
			OutOfPocketRemainingAmountTextView.Text = Localization.SharedLocalization.GetString("Coverages_OutOfPocketRemainingAmount");
			// All four progress captions start with the same out-of-pocket remaining-amount string
			// until binding replaces them for visible sections.
			OutOfPocketProgressTextView.Text = Localization.SharedLocalization.GetString("Coverages_OutOfPocketRemainingAmount");
			OutOfPocketMax2ProgressTextView.Text = Localization.SharedLocalization.GetString("Coverages_OutOfPocketRemainingAmount");
			CoPayProgressTextView.Text = Localization.SharedLocalization.GetString("Coverages_OutOfPocketRemainingAmount");
		}
	}
}
