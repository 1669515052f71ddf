using Android.Content;
using Android.Util;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    // One benefit of the C&S coverage (layout benefits_item): its service and how much of it is used.
    public class BenefitsItemRow : LinearLayout
    {
        public BenefitsItemRow(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetBenefit(Benefit benefit)
        {
            FindViewById<TextView>(Resource.Id.benefitServiceName).Text = benefit.serviceTypeName;
            FindViewById<TextView>(Resource.Id.benefitUsage).Text = benefit.applied + " of " + benefit.initial + ", " + benefit.remaining + " remaining";
        }
    }

    // The same on the C&S dashboard's coverage card (layout benefits_item_dashboard).
    public class BenefitsItemDashboardRow : BenefitsItemRow
    {
        public BenefitsItemDashboardRow(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
