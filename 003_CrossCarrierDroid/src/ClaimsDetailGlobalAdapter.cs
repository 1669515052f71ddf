/*
 * Supplies an expandable list of related claims. Each group is one key of the supplied dictionary,
 * shown as a header with a rotating triangle, and every group reports seven fixed child rows.
 * Group order follows the dictionary's key order, captured once in the constructor. All child rows
 * of a group read the same relatedClaimInformation. SetupRelatedClaimDetailCard picks the figure
 * to show from the child position: pay-to details, deductible, co-payment, co-insurance, not
 * covered, provider discount and total paid.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using Java.Lang;
using XamSvg;

namespace CrossCarrier.Droid
{
	public class ClaimsDetailGlobalAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Fixed row count per group. It has to match positions 0 through 6 in
        /// SetupRelatedClaimDetailCard, because any other position leaves every text empty.
        /// </summary>
        private const int numberOfDetailChildItems = 7;
        private readonly Dictionary<string, relatedClaimInformation> _dictGroup;
        /// <summary>
        /// Snapshot of the dictionary's keys in enumeration order; group positions index into this
        /// list.
        /// </summary>
        private readonly List<string> _lstGroupID;
        private Activity activity;

        public ClaimsDetailGlobalAdapter(Dictionary<string, relatedClaimInformation> relatedClaimsDictionary, Activity activity)
        {
            this.activity = activity;
			_dictGroup = relatedClaimsDictionary;
			_lstGroupID = new List<string>(relatedClaimsDictionary.Keys);
		}

        public override int GroupCount
        {
            get { return _dictGroup.Count; }
        }

        /// <summary>
        /// Child data is not exposed as a Java object; GetClaim supplies the data for each child
        /// instead.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        /// <summary>
        /// Ignores childPosition: every child of a group maps to the same claim, the one stored
        /// under that group's key.
        /// </summary>
        public relatedClaimInformation GetClaim(int groupPosition, int childPosition)
        {
            string groupID = _lstGroupID[groupPosition];
            return _dictGroup[groupID];
        }

        /// <summary>
        /// Each group numbers its children 0 through 6, so the same child ids repeat across groups.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return numberOfDetailChildItems;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return _lstGroupID[groupPosition];
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            relatedClaimInformation claim = GetClaim(groupPosition, childPosition);

            // Inflates only when no recycled view is given. SetupRelatedClaimDetailCard then
            // overwrites all four texts, including with empty strings, so no stale values remain
            // on a recycled row.
            if (null == convertView)
            {
                convertView = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.ClaimsDetailGlobalChild, parent, false);
            }

            SetupRelatedClaimDetailCard(childPosition, convertView, claim);


            return convertView;
        }


        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            string caption = _lstGroupID[groupPosition];
            if (null == convertView)
            {
                convertView = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.ClaimsDetailGlobalGroup, parent, false);
            }

            TextView textView = convertView.FindViewById<TextView>(Resource.Id.textviewGroupHeader);
            Button collapsibleTriangle = convertView.FindViewById<Button>(Resource.Id.collapsibleTriangle);
            // The triangle drawable is rebuilt on every call, recycled views included.
            SvgBitmapDrawable drawable = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.triangle_black);

            collapsibleTriangle.Background = drawable;

            // The same triangle is turned 90 degrees when the group is expanded and left at 0 when
            // it is collapsed.
            if (isExpanded)
            {
                collapsibleTriangle.Rotation = 90f;
            }
            else
            {
                collapsibleTriangle.Rotation = 0f;
            }

            textView.Text = caption;

            return convertView;
        }

        /// <summary>
        /// Each branch sets a label, the converted-currency column, the USD or secondary column,
        /// and for row 0 only the payment type. Fields a branch does not set stay empty, so a
        /// recycled row loses its old text.
        /// </summary>
        void SetupRelatedClaimDetailCard(int childPosition, View childView, relatedClaimInformation relatedClaim)
        {
            TextView labelTV = childView.FindViewById<TextView>(Resource.Id.claimsDetailsListItemLabel);
            TextView amountTV = childView.FindViewById<TextView>(Resource.Id.claimsDetailsListItemAmount);
            TextView percentTV = childView.FindViewById<TextView>(Resource.Id.claimsDetailsListItemPercent);
            TextView paytoTV = childView.FindViewById<TextView>(Resource.Id.claimsDetailsListItemPayTo);

            string labelText = string.Empty;
            string amountField = string.Empty;
            string percentField = string.Empty;
            string payTo = string.Empty;

            if (childPosition == 0)
            {
                labelText = Localization.SharedLocalization.GetString("Claims_PayTo");
                amountField = (!string.IsNullOrEmpty(relatedClaim.payTo)) ? relatedClaim.payTo : Localization.SharedLocalization.GetString("Claims_NotAvailable");
                // The draft number goes through a ClaimsUtilities helper before display instead of
                // being shown as stored.
                percentField = (!string.IsNullOrEmpty(relatedClaim.draftNumber)) ? ClaimsUtilities.obfuscatedString(relatedClaim.draftNumber) : Localization.SharedLocalization.GetString("Claims_NotAvailable");
                payTo = relatedClaim.paymentType;
            }
            else if (childPosition == 1)
            {
                labelText = Localization.SharedLocalization.GetString("Claims_DeductibleApplied");
                // The converted amount is prefixed with its currency code; for example, currency
                // "EUR" and amount "12.50" give "EUR 12.50". When the amount is missing, a fixed
                // not-available text follows the currency instead.
                amountField = (!string.IsNullOrEmpty(relatedClaim.deductable?.amountConverted))
                    ? relatedClaim.deductable?.convertedCurrency + " " + relatedClaim.deductable?.amountConverted
                    : relatedClaim.deductable?.convertedCurrency + "Not Available*";

                percentField = (!string.IsNullOrEmpty(relatedClaim.deductable?.amountUsd)) ? relatedClaim.deductable?.amountUsd : Localization.SharedLocalization.GetString("Claims_NotAvailable");
            }
            else if (childPosition == 2)
            {
                // Same pattern as the deductible row, using the co-payment figures.
                labelText = Localization.SharedLocalization.GetString("Claims_CoPaymentAmount");
                amountField = (!string.IsNullOrEmpty(relatedClaim.coPay?.amountConverted))
                    ? relatedClaim.coPay?.convertedCurrency + " " + relatedClaim.coPay?.amountConverted
                    : relatedClaim.coPay?.convertedCurrency + "Not Available*";

                percentField = (!string.IsNullOrEmpty(relatedClaim.coPay?.amountUsd)) ? relatedClaim.coPay?.amountUsd : Localization.SharedLocalization.GetString("Claims_NotAvailable");
            }
            else if (childPosition == 3)
            {
                // Same pattern as the deductible row, using the co-insurance figures.
                labelText = Localization.SharedLocalization.GetString("Claims_CoInsuranceApplied");
                amountField = (!string.IsNullOrEmpty(relatedClaim.coInsurance?.amountConverted))
                    ? relatedClaim.coInsurance?.convertedCurrency + " " + relatedClaim.coInsurance?.amountConverted
                    : relatedClaim.coInsurance?.convertedCurrency + "Not Available*";

                percentField = (!string.IsNullOrEmpty(relatedClaim.coInsurance?.amountUsd)) ? relatedClaim.coInsurance?.amountUsd : Localization.SharedLocalization.GetString("Claims_NotAvailable");
            }
            else if (childPosition == 4)
            {
                // Same pattern as the deductible row, using the not-covered figures.
                labelText = Localization.SharedLocalization.GetString("Claims_NotCovered");
                amountField = (!string.IsNullOrEmpty(relatedClaim.notCovered?.amountConverted))
                    ? relatedClaim.notCovered?.convertedCurrency + " " + relatedClaim.notCovered?.amountConverted
                    : relatedClaim.notCovered?.convertedCurrency + "Not Available*";

                percentField = (!string.IsNullOrEmpty(relatedClaim.notCovered?.amountUsd)) ? relatedClaim.notCovered?.amountUsd : Localization.SharedLocalization.GetString("Claims_NotAvailable");
            }
            else if (childPosition == 5)
            {
                labelText = Localization.SharedLocalization.GetString("Claims_ProviderDiscount");
                // Only the percent column carries data in this row; the amount column always shows
                // the not-available text.
                amountField = Localization.SharedLocalization.GetString("Claims_NotAvailable");
                percentField = (!string.IsNullOrEmpty(relatedClaim.planDiscount)) ? relatedClaim.planDiscount : Localization.SharedLocalization.GetString("Claims_NotAvailable");
            }
            else if (childPosition == 6)
            {
                // The total row has no label; both of its texts carry their own captions. The USD
                // figure uses the "n" format, which for a numeric value adds group separators and
                // two decimals.
                amountField = Localization.SharedLocalization.GetString("Claims_TotalAmountPaid") + " " + relatedClaim.paidCurrency + " " + relatedClaim.paidAmount;
                percentField = Localization.SharedLocalization.GetString("Claims_USD") + string.Format("{0:n}", relatedClaim.paidAmountUsd);
            }

            labelTV.Text = labelText;
            amountTV.Text = amountField;
            percentTV.Text = percentField;
            paytoTV.Text = payTo;
        }

        public override bool HasStableIds
        {
            get { return true; }
        }

        /// <summary>
        /// Every child is selectable, so child clicks reach the list's listener.
        /// </summary>
        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }
    }
}
