/*
 * Feeds a RecyclerView of provider search results with two leading cells, one row per
 * ProviderSearch in dataList and a trailing load-more cell, so ItemCount is always the list size
 * plus three. GetItemViewType and OnBindViewHolder map positions the same way: 0 and 1 go to the
 * two custom cells, list size plus 2 goes to the load-more cell, and the rest are provider rows
 * that read dataList[position - 2] through ItemAt. Binding a provider row branches on the user
 * type reported by Configuration.SharedConfiguration and on screenType. Those branches choose
 * which labels, icons, distance units and accessibility description the row shows. Row and
 * load-more clicks go from the view holders back through the adapter, which implements both
 * listener interfaces and forwards to the listeners given to its constructor. The first two custom
 * cells act on clicks themselves, opening a PDF, requesting storage permission or starting
 * VirtualVisitsActivity.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget.Helper;
using System;
using CrossCarrier.Model;
using Android.Support.V4.Content;
using Android.Content;
using Android.Content.PM;
using Android;
using System.Linq;
using Android.OS;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Utilities;
using CrossCarrier.Localizations;
using XamSvg;
using CrossCarrier.Enums;
using Android.Text;
using Android.Text.Style;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Implements both listener interfaces so the view holders can be handed this adapter as their
    /// listener during binding. The adapter then forwards each event to the lastItemListener or
    /// searchClickListener passed to the constructor, so the holders never reference those handlers
    /// directly.
    /// </summary>
    public class FindCareAdapter : RecyclerView.Adapter, OnSearchItemClickListener, OnLastItemReachListener
    {
        /// <summary>
        /// Passed into every view holder, which uses it for resources, runtime permission requests
        /// and starting activities.
        /// </summary>
        FindCareActivity activity;
        /// <summary>
        /// Holds the caller's list reference as given, so ItemCount and the position mapping follow
        /// that list's current size.
        /// </summary>
        List<ProviderSearch> dataList;
        /// <summary>
        /// Decides the search-specific branches in OnBindViewHolder and which click action the
        /// first custom cell performs; it is also copied into each custom holder at creation.
        /// </summary>
        public ProviderSearchNode screenType = ProviderSearchNode.None;
        /// <summary>
        /// View type codes returned by GetItemViewType and matched in OnCreateViewHolder. Positions
        /// 0 and 1 each get their own code, so RecyclerView only recycles a holder into the
        /// position it was made for, and the `as` casts in OnBindViewHolder get the expected holder
        /// class.
        /// </summary>
        int REGULAR_VIEW_TYPE = 0;
        int CUSTOM_VIEW_TYPE_1 = 1;
        int LOAD_MORE_VIEW_TYPE = 2;
        int CUSTOM_VIEW_TYPE_2 = 3;
        /// <summary>
        /// Request code passed with the storage permission request; being const it is reachable
        /// from the nested holders as FindCareAdapter.REQUEST_WRITE_EXTERNALSTORAGE, and the
        /// activity's permission result callback receives the same value.
        /// </summary>
        const int REQUEST_WRITE_EXTERNALSTORAGE = 3;

        /// <summary>
        /// When false, the trailing cell is shown and wired to fetch more; when true it is
        /// collapsed to zero size.
        /// </summary>
        public bool noMoreResults { get; set; }
        int select_pharmacy_result_code = 2;

        bool preferredOnly;
        /// <summary>
        /// Read only for IsGlobalUser rows, where it replaces the miles text already bound with a
        /// converted kilometre value.
        /// </summary>
        public bool distanceInKM;

        private OnLastItemReachListener lastItemListener;
        private OnSearchItemClickListener searchClickListener;

        /// <summary>
        /// Stores collaborators only; nothing is bound until RecyclerView asks for views.
        /// </summary>
        public FindCareAdapter(FindCareActivity activity, List<ProviderSearch> dataList, ProviderSearchNode screenType, OnLastItemReachListener lastItemListener, bool noMoreResults, OnSearchItemClickListener searchClickListener)
        {
            this.activity = activity;
            this.dataList = dataList;
            this.screenType = screenType;
            this.searchClickListener = searchClickListener;
            this.lastItemListener = lastItemListener;
            this.noMoreResults = noMoreResults;
        }

        /// <summary>
        /// Example with 5 providers: position 0 is CUSTOM_VIEW_TYPE_1, 1 is CUSTOM_VIEW_TYPE_2, 2
        /// to 6 are REGULAR_VIEW_TYPE and 7 is LOAD_MORE_VIEW_TYPE. With an empty list the
        /// positions are 0, 1 and 2, and 2 becomes the load-more cell because 0 + 2 == 2.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position == 0)
            {
                return CUSTOM_VIEW_TYPE_1;
            }
            else if (position == 1)
            {
                return CUSTOM_VIEW_TYPE_2;
            }
            else if (position == dataList.Count + 2)
            {
                return LOAD_MORE_VIEW_TYPE;
            }
            else
            {
                return REGULAR_VIEW_TYPE;
            }
        }

        /// <summary>
        /// Adds the two leading cells and the trailing load-more cell to the list size; this must
        /// stay in step with the position checks in GetItemViewType and OnBindViewHolder.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                int count = dataList.Count;
                return count + 3;
            }
        }

        public ProviderSearch ItemAt(int position)
        {
           // Returns null rather than throwing for out-of-range indexes; if dataList is null, the
           // lifted comparison with a null count is false, so null is returned as well.
           return (position >= 0 && position < dataList?.Count) ? dataList[position] : null;
        }

        /// <summary>
        /// Branches on position in the same order as GetItemViewType and casts the holder to the
        /// class OnCreateViewHolder made for that view type.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (position == 0)
            {
                CustomViewHolder vholder = holder as CustomViewHolder;
                // When the first cell is not wanted for this screen and user, it is collapsed
                // instead of being removed, so the position layout stays fixed.
                if (hasCustomFirstCell(screenType))
                {
                    // Only IsGEUser and IsEandIUser users get replacement texts; for other users
                    // the cell keeps whatever text the layout already holds, while the secondary
                    // line is still made visible.
                    if (Configuration.SharedConfiguration.IsGEUser())
                    {
                        vholder.customTextView.Text = Localization.SharedLocalization.GetString("GE_QuickCare");
                        vholder.customSecTextView.Text = Localization.SharedLocalization.GetString("GE_QuickCareDetail");
                    }
                    else if (Configuration.SharedConfiguration.IsEandIUser())
                    {
                        vholder.customTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_EandIQuickCareTitle");
                        vholder.customSecTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_EandIQuickCareDetail");
                    }
                    vholder.customSecTextView.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Zeroing the layout size and reassigning LayoutParameters makes the view lay
                    // out again with no size, and Gone hides its content. Together they let the
                    // cell take no space in the list.
                    RecyclerView.LayoutParams param = (RecyclerView.LayoutParams)vholder.ItemView.LayoutParameters;
                    param.Height = 0;
                    param.Width = 0;
                    vholder.ItemView.LayoutParameters = param;
                    vholder.ItemView.Visibility = ViewStates.Gone;
                }
            }
            else if (position == 1)
            {
                // The second custom cell is collapsed on every bind, whatever the screen type or
                // user.
                SecondCustomViewHolder vholder = holder as SecondCustomViewHolder;
                {
                    RecyclerView.LayoutParams param = (RecyclerView.LayoutParams)vholder.ItemView.LayoutParameters;
                    param.Height = 0;
                    param.Width = 0;
                    vholder.ItemView.LayoutParameters = param;
                    vholder.ItemView.Visibility = ViewStates.Gone;
                }
            }
            else if (position == dataList.Count + 2)
            {
                LoadMoreDataViewHolder vholder = holder as LoadMoreDataViewHolder;
                // While more results may exist, the cell is shown and its click is routed through
                // this adapter's onLastItem to the paging listener.
                if (!noMoreResults)
                {
                    vholder.ItemView.Visibility = ViewStates.Visible;
                    vholder.setClickListener(this);
                }
                else
                {
                    RecyclerView.LayoutParams param = (RecyclerView.LayoutParams)vholder.ItemView.LayoutParameters;
                    param.Height = 0;
                    param.Width = 0;
                    vholder.ItemView.LayoutParameters = param;
                    vholder.ItemView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                // Guards against a negative position before the row is treated as a provider
                // index.
                if (position < 0)
                {
                    return;
                }

                // The provider for this row is dataList[position - 2], skipping the two custom
                // cells: position 2 reads dataList[0]. Out-of-range values give null from ItemAt.
                FindCareAroundUserViewHolder vholder = holder as FindCareAroundUserViewHolder;
                if (dataList.Count > 0)
                {
                    // setting data
                    ProviderSearch providerItem = ItemAt(position - 2);
                    // Builds the text that accessibility services read for the row, starting with
                    // a default that the user-type branches below may overwrite.
                    string activityDescription = "";
                    string name = providerItem?.GetName(screenType);
                    string type = providerItem.GetProviderType();
                    string address = providerItem.GetFullAddressWithZip();
                    // String concatenation treats a null distance as empty, so a provider without
                    // a first location or distance yields " Miles from Current location".
                    string distance = providerItem.locations?.FirstOrDefault()?.addressInfo?.distance + " Miles from Current location";
                    // PREMIUM DESIGNATIONS
                    PremiumDesignation premiumDesignation = null;
                    // Only the first location is used, both for premium designation and later for
                    // distance and address.
                    ProviderLocation selectedLocation = providerItem.locations?.FirstOrDefault();
                    // A premium designation is looked up only when the first location carries both
                    // a quality code and an efficiency code; otherwise it stays null and no Tier 1
                    // text is added.
                    if (providerItem != null && selectedLocation != null && selectedLocation?.qualityCode != null && selectedLocation?.efficientCode != null)
                    {
                        premiumDesignation = ProviderSearchUtilities.getPremiumDesignationByCode(selectedLocation.qualityCode, selectedLocation.efficientCode, providerItem);
                    }
                    activityDescription = name + ", " + type + ", " + address + ", " + distance;
                    // Standard users and global users on a domestic search get flag text between
                    // address and distance, e.g. "name, type, address, Accepting new patients,Tier
                    // 1, 2.5 Miles from Current location". Each flag keeps its own trailing comma.
                    if ((Configuration.SharedConfiguration.IsStandardUser()) || (Configuration.SharedConfiguration.IsGlobalUser() && !Configuration.SharedConfiguration.IsInternationalSearch()))
                    {
                        string fullAccMessage = "";
                        string accMessage = "Accepting new patients,";
                        string tier1Message = "Tier 1,";
                        if (providerItem != null && providerItem.CheckIfAcceptingNewPatients())
                        {
                            fullAccMessage += accMessage;
                        }
                        if (providerItem != null && premiumDesignation != null && premiumDesignation.premiumDesignationDisplayType == PremiumDesignationDisplayType.PremiumCode)
                        {
                            fullAccMessage += tier1Message;
                        }
                        activityDescription = name + ", " + type + ", " + address + ", " + fullAccMessage + " " + distance;
                    }
                    else if (Configuration.SharedConfiguration.IsCandSUser())
                    {
                        string accMessage = "Accepting new patients,";
                        string qualityDrMessage = "Quality Doctor,";
                        string primaryCareProviderMessage = "Primary Care provider,";
                        string fullAccMessage = "";
                        string servicingCountiesMessage = "";
                        if (providerItem != null && providerItem.CheckIfAcceptingNewPatients())
                        {
                            fullAccMessage += accMessage;
                        }
                        if (providerItem != null && providerItem.CheckIfQualityDoctor())
                        {
                            fullAccMessage += qualityDrMessage;
                        }
                        if (providerItem != null && providerItem.CheckIfPrimaryCareProvider())
                        {
                            fullAccMessage += primaryCareProviderMessage;
                        }
                        activityDescription = name + ", " + type + ", " + fullAccMessage + " " + address;
                        // Labor and birthing searches replace that description with one ending in
                        // the servicing counties. When there are none, the message stays empty and
                        // the text ends with ", ".
                        if (ProviderSearchNode.laborAndBirthingSearch == screenType)
                        {
                            if (!string.IsNullOrEmpty(providerItem.GetServicingCountiesFormatted())) { servicingCountiesMessage = "Servicing Counties, " + providerItem.GetServicingCountiesFormatted(); }
                            activityDescription = name + ", " + type + ", " + address + ", " + servicingCountiesMessage;
                        }
                    }
                    // Setting ContentDescription on the whole row lets screen readers announce the
                    // combined summary instead of each child view.
                    vholder.ItemView.ContentDescription = activityDescription;
                    // The row's click listener is set again on every bind, so a recycled holder
                    // always reports to this adapter.
                    vholder.setClickListener(this);
                    // Same first location as selectedLocation, fetched again with explicit null
                    // and count checks.
                    ProviderLocation location = null;
                    if (providerItem?.locations != null && providerItem != null)
                    {
                        if (providerItem.locations?.Count > 0)
                        {
                            location = providerItem.locations[0];
                        }
                    }

                    // A missing distance leaves 0.0, which formats as ".0 miles"; that text is
                    // only shown when a distance string exists.
                    double distanceValue = 0.0;

                    if (!string.IsNullOrEmpty(location?.addressInfo?.distance))
                    {
                        // Parsing with the invariant culture means "12.4" reads as 12.4 on any
                        // device locale; a non-numeric distance string makes double.Parse throw
                        // FormatException.
                        distanceValue = double.Parse(location.addressInfo.distance, System.Globalization.CultureInfo.InvariantCulture);
                    }

                    // The "#.0" format drops a leading zero: 12.4 gives "12.4 miles" and 0.5 gives
                    // ".5 miles".
                    string distanceText = distanceValue.ToString("#.0") + " miles";
                    // The bold span runs from 0 to length minus 5. For "12.4 miles" (length 10) it
                    // covers indexes 0 to 4, which is the number plus the following space, leaving
                    // "miles" in regular weight.
                    int startIndex = 0, endIndex = distanceText.Length - 5;
                    var str = new SpannableString(distanceText);
                    str.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), startIndex, endIndex, SpanTypes.ExclusiveExclusive);

                    // Three outcomes: a known distance shows the bold span with the location icon;
                    // IsCandSUser users without a distance see neither view; other users see the
                    // localized "not available" text.
                    if (!string.IsNullOrEmpty(location?.addressInfo?.distance))
                    {
                        vholder.distanceTextView.TextFormatted = str;
                        vholder.distanceTextView.Visibility = ViewStates.Visible;
                        vholder.locationIcon.Visibility = ViewStates.Visible;
                    }
                    else if(Configuration.SharedConfiguration.IsCandSUser())
                    {
                        vholder.distanceTextView.Visibility = ViewStates.Gone;
                        vholder.locationIcon.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        vholder.distanceTextView.Text = Localization.SharedLocalization.GetString("Common_NotAvailable");
                        vholder.distanceTextView.Visibility = ViewStates.Visible;
                    }

                    // Name and address are rebound on every call so recycled holders never show a
                    // previous provider's text; the address is empty when the provider has no
                    // location.
                    vholder.nameTextView.Text = providerItem?.GetName(screenType);
                    vholder.addressTextView.Text = location == null ? "" : providerItem?.GetFullAddressWithZip(location);

                    // Urgent care rows replace the address line with the first specialty of the
                    // first location and a price band.
                    if (screenType == ProviderSearchNode.urgentCare)
                    {
                        string specialty = ""; string priceRange;
                        if (location?.specialties != null && location?.specialties?.Count > 0)
                        {
                            specialty = location.specialties[0].specialty;
                        }
                        // Matching is done on the lower-cased specialty, so "Urgent Care Center"
                        // maps to "$$". Any unlisted or empty specialty gives an empty band.
                        switch (specialty.ToLower())
                        {
                            case "convenience care clinic":
                                priceRange = "$";
                                break;
                            case "urgent care center":
                                priceRange = "$$";
                                break;
                            case "emergency room physician group":
                                priceRange = "$$$";
                                break;
                            default:
                                priceRange = "";
                                break;
                        }
						// IsGEUser users see only the specialty; others see the specialty followed
						// by the band, e.g. "Urgent Care Center $$".
						if (Configuration.SharedConfiguration.IsGEUser())
                        {
							// Html.FromHtml interprets any markup or entities contained in the
							// specialty text before display.
							vholder.addressTextView.TextFormatted = Html.FromHtml(specialty);
						}
						else
                        {
							vholder.addressTextView.TextFormatted = Html.FromHtml(specialty + " " + priceRange);

						}
                        // The primary brand colour applied here stays on the holder's text view
                        // once set.
                        vholder.addressTextView.SetTextColor(BrandManager.GetPrimaryColor());

                    }
                    // Same user condition as the description above: standard users, or global
                    // users whose search is not international.
                    if ((Configuration.SharedConfiguration.IsStandardUser()) || (Configuration.SharedConfiguration.IsGlobalUser() && !Configuration.SharedConfiguration.IsInternationalSearch()))
                    {
                        // Person searches other than Ixmelia searches show the
                        // accepting-new-patients icon and premium icons; anpTextView stays hidden
                        // in both outcomes.
                        if (ProviderSearchUtilities.IsPeopleSearch(screenType) && !ProviderSearchUtilities.IsIxmeliaSearch(screenType))
                        {
                            if (providerItem != null && providerItem.CheckIfAcceptingNewPatients())
                            {
                                vholder.pcpEIANPGreenIcon.Visibility = ViewStates.Visible;
                                vholder.anpTextView.Visibility = ViewStates.Gone;
                            }
                            else
                            {
                                vholder.pcpEIANPGreenIcon.Visibility = ViewStates.Gone;
                                vholder.anpTextView.Visibility = ViewStates.Gone;
                            }
                            // Recomputes the designation with the same inputs and conditions as
                            // premiumDesignation above.
                            PremiumDesignation PremiumDesignation = null;
                            if (providerItem != null && selectedLocation != null && selectedLocation?.qualityCode != null && selectedLocation?.efficientCode != null)
                            {
                                PremiumDesignation = ProviderSearchUtilities.getPremiumDesignationByCode(selectedLocation.qualityCode, selectedLocation.efficientCode, providerItem);
                            }
                            // Only the PremiumCode display type turns blueTier1Icon on; a null
                            // designation or a QualityRating designation hides it.
                            if (PremiumDesignation == null)
                            {
                                vholder.blueTier1Icon.Visibility = ViewStates.Gone;
                                vholder.heart1Icon.Visibility = ViewStates.Gone;
                                vholder.heart2Icon.Visibility = ViewStates.Gone;
                            }
                            else if (PremiumDesignation.premiumDesignationDisplayType == PremiumDesignationDisplayType.PremiumCode)
                            {

                                vholder.blueTier1Icon.Visibility = ViewStates.Visible;
                                vholder.heart1Icon.Visibility = ViewStates.Gone;
                                vholder.heart1Icon.Visibility = ViewStates.Gone;
                            }
                            else if (PremiumDesignation.premiumDesignationDisplayType == PremiumDesignationDisplayType.QualityRating)
                            {
                                vholder.blueTier1Icon.Visibility = ViewStates.Gone;
                                vholder.heart1Icon.Visibility = ViewStates.Gone;
                                vholder.heart2Icon.Visibility = ViewStates.Gone;
                            }
                            // The category line shows the provider type in the brand colour.
                            vholder.cagetoryTextView.SetTextColor(BrandManager.GetPrimaryColor());
                            vholder.cagetoryTextView.Visibility = ViewStates.Visible;
                            string specialties = "";
                            specialties = providerItem.GetProviderType();
                            // Dental and vision person searches also show the location name under
                            // the provider.
                            if (ProviderSearchUtilities.IsDentalSearch(screenType) || ProviderSearchUtilities.IsVisionSearch(screenType))
                            {
                                vholder.clinicName.Visibility = ViewStates.Visible;
                                vholder.clinicName.Text = providerItem.GetLocationName();
                            }
                            vholder.cagetoryTextView.Text = specialties;
                        }
                        else if (ProviderSearchUtilities.IsIxmeliaSearch(screenType))
                        {
                            // Ixmelia searches show the provider type as category, except preplink
                            // screens, which blank and hide it.
                            vholder.cagetoryTextView.Visibility = ViewStates.Visible;
                            string speciality = "";
                            speciality = providerItem.GetProviderType();
                            vholder.cagetoryTextView.Text = speciality;
                            if (screenType == ProviderSearchNode.preplink) { vholder.cagetoryTextView.Text = ""; vholder.cagetoryTextView.Visibility = ViewStates.Gone; }
                        }
                        //place search
                        if (ProviderSearchUtilities.IsPlacesSearch(screenType))
                        {
                            // Only out-of-network lab searches show the network label, choosing
                            // the in-network or out-of-network string from inNetworkInd.
                            if (screenType == ProviderSearchNode.oonLab)
                            {
                                vholder.inNetworkTextView.Visibility = ViewStates.Visible;
                                vholder.inNetworkTextView.Text = (providerItem != null && providerItem.inNetworkInd) ? Localization.SharedLocalization.GetString("ProviderSearch_InNetwork") : Localization.SharedLocalization.GetString("Dashboard_CoverageOutOfNetwork");
                                vholder.inNetworkTextView.SetTextColor(BrandManager.GetPrimaryColor());
                            }
                            else
                            {
                                vholder.inNetworkTextView.Visibility = ViewStates.Gone;
                            }
                            // Vision and dental place searches reuse the accepting-new-patients
                            // icon and show the provider type as category.
                            if (ProviderSearchUtilities.IsVisionSearch(screenType) || ProviderSearchUtilities.IsDentalSearch(screenType))
                            {
                                if (providerItem != null && providerItem.CheckIfAcceptingNewPatients())
                                {
                                    vholder.pcpEIANPGreenIcon.Visibility = ViewStates.Visible;
                                }
                                else
                                {
                                    vholder.pcpEIANPGreenIcon.Visibility = ViewStates.Gone;
                                }
                                vholder.cagetoryTextView.Visibility = ViewStates.Visible;
                                string specialities = "";
                                specialities = providerItem.GetProviderType();
                                vholder.cagetoryTextView.Text = specialities;
                            }

                            // Show free standing icon if only it in free standing
                            if (location?.freeStanding != null)
                            {
                                // Compared case-insensitively, so "TRUE" also shows the icon.
                                // Invisible rather than Gone keeps the icon's space so
                                // neighbouring views do not shift.
                                if (location?.freeStanding.ToLower() == "true")
                                {
                                    vholder.freeStandingIcon.Visibility = ViewStates.Visible;
                                }
                                else
                                {
                                    vholder.freeStandingIcon.Visibility = ViewStates.Invisible;
                                }
                            }
                            else
                            {
                                vholder.freeStandingIcon.Visibility = ViewStates.Invisible;
                            }

                            // Show PLN Indicator icon if only it in PLN Indicator
                            if (providerItem != null)
                            {
                                // Unlike freeStanding, plnIndicator must equal "true" exactly; any
                                // other value, or a missing value, leaves the icon invisible but
                                // still taking space.
                                if (providerItem.providerInfo?.plnIndicator != null)
                                {
                                    if (providerItem?.providerInfo?.plnIndicator == "true")
                                    {
                                        vholder.plnindicatorIcon.Visibility = ViewStates.Visible;
                                    }
                                    else
                                    {
                                        vholder.plnindicatorIcon.Visibility = ViewStates.Invisible;
                                    }
                                }
                                else
                                {
                                    vholder.plnindicatorIcon.Visibility = ViewStates.Invisible;
                                }
                            }
                            else
                            {
                                vholder.plnindicatorIcon.Visibility = ViewStates.Invisible;
                            }
                        }
                    }
                    // IsCandSUser rows are handled after the standard branch; out-of-network
                    // specialist and primary care screens get their own category text and purple,
                    // green and blue flag icons.
                    if (Configuration.SharedConfiguration.IsCandSUser())
                    {
                        if (ProviderSearchNode.oonSpecialistNode == screenType || ProviderSearchNode.oonPrimaryCareNode == screenType)
                        {
                            vholder.cagetoryTextView.Visibility = ViewStates.Visible;
                            string speciality = "";
                            speciality = providerItem.GetProviderType();
                            // Commas get a following space before ToTitleCase, so "family
                            // practice,internal medicine" becomes "family practice, internal
                            // medicine" before casing.
                            speciality = (speciality.Replace(",", ", ")).ToTitleCase();
                            vholder.cagetoryTextView.Text = speciality;
                            if (providerItem != null && providerItem.CheckIfAcceptingNewPatients())
                            {
                                vholder.pcpCSANPPurpleIcon.Visibility = ViewStates.Visible;
                                // Accepting new patients is shown both as the purple icon and as
                                // text appended to the category line.
                                vholder.cagetoryTextView.Text = speciality + ", " + (Localization.SharedLocalization.GetString("ProviderSearch_AcceptingNewPatients")).ToTitleCase();
                            }
                            else
                            {
                                vholder.pcpCSANPPurpleIcon.Visibility = ViewStates.Invisible;
                                vholder.cagetoryTextView.Text = speciality;
                            }
                            // Each flag icon is switched between Visible and Invisible on every
                            // bind, so recycled rows never keep a previous provider's flags and
                            // the icon row keeps its width.
                            if (providerItem != null && providerItem.CheckIfQualityDoctor())
                            {
                                vholder.pcpCSQDGreenIcon.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                vholder.pcpCSQDGreenIcon.Visibility = ViewStates.Invisible;
                            }
                            if (providerItem != null && providerItem.CheckIfPrimaryCareProvider())
                            {
                                vholder.pcpCSBlueIcon.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                vholder.pcpCSBlueIcon.Visibility = ViewStates.Invisible;
                            }
                        }
                        else if (ProviderSearchNode.laborAndBirthingSearch == screenType)
                        {
                            // Labor and birthing rows show servicing counties as "label:
                            // counties", and hide the line when the formatted list is empty.
                            if (!string.IsNullOrEmpty(providerItem.GetServicingCountiesFormatted()))
                            {
                                vholder.servicingCountiesTextView.Visibility = ViewStates.Visible;
                                vholder.servicingCountiesTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_ServicingCounties") + ": " + providerItem.GetServicingCountiesFormatted();
                            }
                            else
                            {
                                vholder.servicingCountiesTextView.Visibility = ViewStates.Gone;
                            }
                        }
                    }

                    // Global users get a preferred label and, when distanceInKM is set, a
                    // kilometre distance that replaces the miles text bound earlier.
                    if (Configuration.SharedConfiguration.IsGlobalUser())
                    {
                        if (providerItem != null)
                        {
                            // The preferred label appears only when providerInfo.preferred is
                            // exactly "true"; a null provider, missing info or any other value
                            // hides it.
                            if (providerItem.providerInfo?.preferred != null)
                            {
                                if (providerItem?.providerInfo?.preferred == "true")
                                {
                                    vholder.preferredTextView.Visibility = ViewStates.Visible;
                                    vholder.preferredTextView.SetTextColor(BrandManager.GetPrimaryColor());
                                }
                                else
                                {
                                    vholder.preferredTextView.Visibility = ViewStates.Gone;
                                }
                            }
                            else
                            {
                                vholder.preferredTextView.Visibility = ViewStates.Gone;
                            }
                        }
                        else
                        {
                            vholder.preferredTextView.Visibility = ViewStates.Gone;
                        }

                        string stringDistance;
                        // Falling back to "0" keeps double.Parse from receiving null when there is
                        // no location or distance.
                        if (location == null || location.addressInfo?.distance == null)
                        {
                            stringDistance = "0";
                        }
                        else
                        {
                            stringDistance = location?.addressInfo.distance;
                        }


                        // Invariant culture parsing, as above; a non-numeric distance string
                        // throws here as well.
                        double providerDistance = double.Parse(stringDistance, System.Globalization.CultureInfo.InvariantCulture);


                        // Without distanceInKM the miles span set earlier stays on
                        // distanceTextView.
                        if (this.distanceInKM)
                        {
                            providerDistance = ProviderSearchUtilities.ConvertMilesToKilometers(providerDistance);
                            // The kilometre text is built only when a real distance exists;
                            // otherwise the converted 0 is ignored and "not available" is shown.
                            if ((location != null) && (location.addressInfo?.distance != null))
                            {
                                string kilometersDistance = providerDistance.ToString("#.0") + " km";
                                // Example: "8.0 km" has length 6, so the bold span covers indexes
                                // 0 to 3, the number and its space, leaving "km" regular.
                                startIndex = 0; endIndex = kilometersDistance.Length - 2;
                                str = new SpannableString(kilometersDistance);
                                str.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), startIndex, endIndex, SpanTypes.ExclusiveExclusive);
                                vholder.distanceTextView.TextFormatted = str;
                            }
                            else
                            {
                                vholder.distanceTextView.Text = Localization.SharedLocalization.GetString("Common_NotAvailable");
                            }
                        }
                    }
                    // Runs after the earlier branches, so for IsAnyDorlezoUser Ixmelia rows it
                    // overrides the category text and shows both the accepting-new-patients icon
                    // and its text label.
                    if (Configuration.SharedConfiguration.IsAnyDorlezoUser() && ProviderSearchUtilities.IsIxmeliaSearch(screenType))
                    {
                        string speciality = "";
                        speciality = providerItem.GetProviderType();
                        speciality = (speciality.Replace(",", ", ")).ToTitleCase();
                        vholder.cagetoryTextView.Text = speciality;
                        vholder.cagetoryTextView.Visibility = ViewStates.Visible;
                        if (providerItem != null && providerItem.CheckIfAcceptingNewPatients())
                        {
                            vholder.pcpEIANPGreenIcon.Visibility = ViewStates.Visible;
                            vholder.anpTextView.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            vholder.pcpEIANPGreenIcon.Visibility = ViewStates.Gone;
                            vholder.anpTextView.Visibility = ViewStates.Gone;
                        }

                    }
                }
                else
                {
                    // With no data the row is given zero size so it takes no space; its content is
                    // left unbound.
                    RecyclerView.LayoutParams param = (RecyclerView.LayoutParams)vholder.ItemView.LayoutParameters;
                    param.Height = 0;
                    param.Width = 0;
                    vholder.ItemView.LayoutParameters = param;
                }
            }
        }

        /// <summary>
        /// Both custom view types inflate the same row layout but get different holder classes and
        /// click behaviour; every unknown view type falls through to a provider row.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == CUSTOM_VIEW_TYPE_1)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Item_HSID_Find_Care_Custom_Row, parent, false);
                return new CustomViewHolder(itemView, this.screenType, this.activity);
            }
            else if (viewType == CUSTOM_VIEW_TYPE_2)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Item_HSID_Find_Care_Custom_Row, parent, false);
                return new SecondCustomViewHolder(itemView, this.screenType, this.activity);
            }
            else if (viewType == LOAD_MORE_VIEW_TYPE)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Item_HSID_Find_Care_Load_More_Cell, parent, false);
                return new LoadMoreDataViewHolder(itemView);
            }
            else
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Item_HSID_Find_Care_Row, parent, false);
                return new FindCareAroundUserViewHolder(itemView, screenType, activity);
            }
        }

        /// <summary>
        /// Holder for the trailing cell; the whole cell is clickable and its label is localized
        /// once at creation.
        /// </summary>
        public class LoadMoreDataViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public TextView loadMoreDataTextView { get; set; }
            public OnLastItemReachListener lastItemListener { get; set; }
            public LoadMoreDataViewHolder(View itemView) : base(itemView)
            {
                itemView.SetOnClickListener(this);
                this.loadMoreDataTextView = itemView.FindViewById<TextView>(Resource.Id.loadMoreDataTextView);
                this.loadMoreDataTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_LoadMoreProviders");
            }

            /// <summary>
            /// Called on each bind with the adapter itself, so a click reaches the adapter's
            /// onLastItem and then the paging listener.
            /// </summary>
            public void setClickListener(OnLastItemReachListener lastItemListener)
            {
                this.lastItemListener = lastItemListener;
            }

            /// <summary>
            /// Forwards to the listener installed by the most recent bind.
            /// </summary>
            public void OnClick(View v)
            {
                lastItemListener.onLastItem();
            }
        }

        /// <summary>
        /// Holder for the first cell; it keeps the activity and screen type so its click can choose
        /// between the pharmacy PDF and the virtual visit screens.
        /// </summary>
        public class CustomViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public FindCareActivity activity { get; set; }
            public TextView customTextView { get; private set; }
            public TextView customSecTextView { get; private set; }
            public ProviderSearchNode screenType { get; private set; }

            public CustomViewHolder(View itemView, ProviderSearchNode screenType, FindCareActivity activity) : base(itemView)
            {
                this.activity = activity;
                this.screenType = screenType;
                itemView.SetOnClickListener(this);
                customTextView = itemView.FindViewById<TextView>(Resource.Id.findingCareTextView);
                customSecTextView = itemView.FindViewById<TextView>(Resource.Id.dentalPharmacySearchTextView);
            }

            /// <summary>
            /// The two screen-type checks are separate ifs, but a single screenType value matches
            /// at most one of them.
            /// </summary>
            public void OnClick(View v)
            {
                if (screenType == ProviderSearchNode.pharmacy)
                {
                    // With storage permission the PDF opens at once; without it only the
                    // permission request is made, and the PDF is not opened in this call.
                    if (PermissionUtils.HasWriteExternalStoragePermission(activity))
                    {
                        ProviderSearchDroidUtils.openPDFFile(activity);
                    }
                    else
                    {
                        RequestWriteExternalStoragePermission();
                    }

                }
                if (screenType == ProviderSearchNode.staticProviderSearch7)
                {
                    // The featurecode extra tells VirtualVisitsActivity which feature to open:
                    // "NOWCLINIC" for IsGEUser users, "VIRTUAL_VISITS" for IsEandIUser users, and
                    // nothing starts for others.
                    if (Configuration.SharedConfiguration.IsGEUser())
                    {
                        var intent = new Intent(this.activity, typeof(VirtualVisitsActivity));
                        intent.PutExtra("featurecode", "NOWCLINIC");
                        this.activity.StartActivity(intent);
                    }
                    else if (Configuration.SharedConfiguration.IsEandIUser())
                    {
                        var intent = new Intent(this.activity, typeof(VirtualVisitsActivity));
                        intent.PutExtra("featurecode", "VIRTUAL_VISITS");
                        this.activity.StartActivity(intent);
                    }
                }
            }

            /// <summary>
            /// Asks through the activity, so Android delivers the user's answer to the activity's
            /// permission result callback with REQUEST_WRITE_EXTERNALSTORAGE as the request code.
            /// </summary>
            public void RequestWriteExternalStoragePermission()
            {
                this.activity.RequestPermissions(new String[] { Manifest.Permission.WriteExternalStorage }, FindCareAdapter.REQUEST_WRITE_EXTERNALSTORAGE);
            }
        }

        /// <summary>
        /// Holder for the second cell; its click always takes the pharmacy PDF path, with the same
        /// permission check as the first cell.
        /// </summary>
        public class SecondCustomViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public FindCareActivity activity { get; set; }
            public TextView customTextView { get; private set; }
            public TextView customSecTextView { get; private set; }
            public ProviderSearchNode screenType { get; private set; }

            public SecondCustomViewHolder(View itemView, ProviderSearchNode screenType, FindCareActivity activity) : base(itemView)
            {
                this.activity = activity;
                this.screenType = screenType;
                itemView.SetOnClickListener(this);
                customTextView = itemView.FindViewById<TextView>(Resource.Id.findingCareTextView);
                customSecTextView = itemView.FindViewById<TextView>(Resource.Id.dentalPharmacySearchTextView);
            }

            public void OnClick(View v)
            {
               if (PermissionUtils.HasWriteExternalStoragePermission(activity))
               {
                   ProviderSearchDroidUtils.openPDFFile(activity);
               }
               else
               {
                          RequestWriteExternalStoragePermission();
               }
            }

            public void RequestWriteExternalStoragePermission()
            {
                this.activity.RequestPermissions(new String[] { Manifest.Permission.WriteExternalStorage }, FindCareAdapter.REQUEST_WRITE_EXTERNALSTORAGE);
            }
        }

        /// <summary>
        /// Holder for a provider row; the constructor looks up every child view once and assigns
        /// icon drawables, and OnBindViewHolder only toggles text, colour and visibility.
        /// </summary>
        public class FindCareAroundUserViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            private OnSearchItemClickListener clickListener;

            public TextView nameTextView { get; private set; }
            public TextView addressTextView { get; private set; }
            public TextView distanceTextView { get; private set; }
            public TextView servicingCountiesTextView { get; private set; }
            public Button locationIcon { get; private set; }
            public TextView anpTextView { get; private set; }
            public TextView clinicName { get; private set; }
            public TextView cagetoryTextView { get; private set; }
            public RatingBar ratingBar { get; private set; }

            public Button pcpEIANPGreenIcon { get; private set; }
            public Button heart1Icon { get; private set; }
            public Button heart2Icon { get; private set; }
            public Button blueTier1Icon { get; private set; }

            public Button freeStandingIcon { get; private set; }

            public Button plnindicatorIcon { get; private set; }

            public Button pcpCSANPPurpleIcon { get; private set; }
            public Button pcpCSQDGreenIcon { get; private set; }
            public Button pcpCSBlueIcon { get; private set; }
            public TextView inNetworkTextView { get; private set; }

            public FindCareActivity activity { get; set; }

            public TextView preferredTextView { get; private set; }

            /// <summary>
            /// The screenType argument is not stored; the adapter's screenType drives all per-row
            /// decisions during binding.
            /// </summary>
            public FindCareAroundUserViewHolder(View itemView, ProviderSearchNode screenType, FindCareActivity activity) : base(itemView)
            {
                itemView.SetOnClickListener(this);
                this.activity = activity;
                // find care around user row cell
                nameTextView = itemView.FindViewById<TextView>(Resource.Id.nameTextView);
                addressTextView = itemView.FindViewById<TextView>(Resource.Id.addressTextView);
                distanceTextView = itemView.FindViewById<TextView>(Resource.Id.distanceTextView);
                servicingCountiesTextView = itemView.FindViewById<TextView>(Resource.Id.servicingCountiesTextView);
                anpTextView = itemView.FindViewById<TextView>(Resource.Id.anpTextView);
                clinicName = itemView.FindViewById<TextView>(Resource.Id.clinicName);
                inNetworkTextView = itemView.FindViewById<TextView>(Resource.Id.inNetworkTextView);

                SvgBitmapDrawable bitmapDrawableEFF = null;
                // Blue brand builds load a different location icon; all other brands share the
                // default one.
                if (Configuration.SharedConfiguration.GetBrand() == BrandType.Blue.ToString()) { bitmapDrawableEFF = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.ic_location_faundblue); }
                else
                {
                    bitmapDrawableEFF = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.ic_location_faund);
                }
                // Each drawable is loaded once per holder. bitmapDrawableGAP is assigned to both
                // pcpEIANPGreenIcon and pcpCSQDGreenIcon, so those two buttons share one drawable
                // instance.
                SvgBitmapDrawable bitmapDrawableGAP = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.anp_icon);
                SvgBitmapDrawable bitmapDrawableGQD = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.gqd_icon);
                SvgBitmapDrawable bitmapDrawableQP = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.qr_icon);
                SvgBitmapDrawable bitmapDrawablePreferred = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.closed_pharmacy);
                SvgBitmapDrawable bitmapDrawableGPS = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.find_blue_icon);


                locationIcon = itemView.FindViewById<Button>(Resource.Id.locationIcon);
                locationIcon.Background = bitmapDrawableEFF;
                ratingBar = itemView.FindViewById<RatingBar>(Resource.Id.ratingBar);
                cagetoryTextView = itemView.FindViewById<TextView>(Resource.Id.specialityTextView);
                preferredTextView = itemView.FindViewById<TextView>(Resource.Id.preferredTextView);
                pcpEIANPGreenIcon = itemView.FindViewById<Button>(Resource.Id.pcpEIANPGreenIcon);
                pcpEIANPGreenIcon.Background = bitmapDrawableGAP;
                pcpCSANPPurpleIcon = itemView.FindViewById<Button>(Resource.Id.pcpCSANPPurpleIcon);
                pcpCSANPPurpleIcon.Background = bitmapDrawableGQD;
                pcpCSQDGreenIcon = itemView.FindViewById<Button>(Resource.Id.pcpCSQDGreenIcon);
                pcpCSQDGreenIcon.Background = bitmapDrawableGAP;
                pcpCSBlueIcon = itemView.FindViewById<Button>(Resource.Id.pcpCSBlueIcon);
                pcpCSBlueIcon.Background = bitmapDrawableQP;
                freeStandingIcon = itemView.FindViewById<Button>(Resource.Id.freeStandingIcon);
                freeStandingIcon.Background = bitmapDrawablePreferred;
                plnindicatorIcon = itemView.FindViewById<Button>(Resource.Id.plnindicatorIcon);
                // Starts Gone; only the place-search branch of OnBindViewHolder switches it to
                // Visible or Invisible.
                plnindicatorIcon.Visibility = ViewStates.Gone;

                heart1Icon = itemView.FindViewById<Button>(Resource.Id.heart1Icon);
                heart2Icon = itemView.FindViewById<Button>(Resource.Id.heart2Icon);
                blueTier1Icon = itemView.FindViewById<Button>(Resource.Id.blueTier1Icon);
                blueTier1Icon.Background = bitmapDrawableGPS;
            }

            /// <summary>
            /// Set on every bind with the adapter, which forwards clicks to the activity-side
            /// search listener.
            /// </summary>
            public void setClickListener(OnSearchItemClickListener itemClickListener)
            {
                this.clickListener = itemClickListener;
            }

            /// <summary>
            /// LayoutPosition counts the two leading cells, so the value passed on is the list
            /// index plus 2: a click on the first provider reports 2.
            /// </summary>
            public void OnClick(View v)
            {
                clickListener.onItemClick(base.LayoutPosition, v);
            }
        }

        /// <summary>
        /// Relay used by the load-more holder, passing the request on to the listener given to the
        /// constructor.
        /// </summary>
        public void onLastItem()
        {
            lastItemListener.onLastItem();
        }

        /// <summary>
        /// Relay used by provider rows; the position it receives is the adapter position, not the
        /// dataList index.
        /// </summary>
        public void onItemClick(int position, View view)
        {
            searchClickListener.onItemClick(position, view);
        }

        /// <summary>
        /// True only for staticProviderSearch7 screens shown to standard users while either the
        /// now-clinic or the virtual-visits feature is on.
        /// </summary>
        bool hasCustomFirstCell(ProviderSearchNode screentype)
        {
            return screentype == ProviderSearchNode.staticProviderSearch7 && (Configuration.SharedConfiguration.IsStandardUser() && (Configuration.SharedConfiguration.IsNowClinicOn() || Configuration.SharedConfiguration.IsVirtualVisitsOn()));
        }
        bool hasCustomSecondCell(ProviderSearchNode screentype)
        {
            return screentype == ProviderSearchNode.staticProviderSearch7 && Configuration.SharedConfiguration.IsGEUser();
        }
    }
}
