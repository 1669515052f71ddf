/*
 * Models for lead promotions. HealthInformationResponse nests lists of LeadPromotion, each holding
 * LeadPromotionExtendedType offers with an EffectiveDate window. UpdateLeadPromotionObject is a
 * flatter payload whose fields echo an offer's identifiers under shorter names, such as mbrOppId
 * for memberOppId and sourceCd for sourceCode. LeadInteractionResponse wraps a transaction id,
 * description and severity. Without attributes, Json.NET binds each property by its own name, and
 * all values, including scores, day counts and dates, are strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    /// <summary>
    /// Dates are held as unparsed strings, so any comparison against today is left to callers.
    /// </summary>
    public class EffectiveDate
    {
        public string startDate { get; set;}
        public string stopDate { get; set; }
    }

    /// <summary>
    /// The several nbaBlacklistDays values are separate strings; nothing here picks one or converts
    /// it to a number.
    /// </summary>
    public class LeadPromotionExtendedType
    {
        public string nbaBlacklistDaysTellMeMore { get; set; }
        public string nbaBlacklistDaysNoInterest { get; set; }
        public string nbaBlacklistDaysMaybeLater { get; set; }
        public string nbaBlacklistDays { get; set; }
        public string nbaHoverDesc { get; set; }
        public string NBAToDoLink { get; set; }
        public string nbaHoverBullet4 { get; set; }
        public string offerCode { get; set; }
        public string nbaHoverBullet3 { get; set; }
        public string nbaHoverBullet2 { get; set; }
        public string nbaToDoDesc { get; set; }
        public string nbaEventDesc { get; set; }
        public string nbaHoverBullet1 { get; set; }
        public string rtSelectionMethod { get; set; }
        public string offerDescription { get; set; }
        public string offerScore { get; set; }
        public string expirationDuration { get; set; }
        public string treatmentCode { get; set; }
        public EffectiveDate effectiveDate { get; set; }
        public string offerName { get; set; }
        public string nbaRuleCode { get; set; }
        public string opportunityTypeCode { get; set; }
        public string mdmPersonId { get; set; }
        public string srcMemberIdType { get; set; }
        public string srcMemberId { get; set; }
        public string memberIdType { get; set; }
        public string memberOppId { get; set; }
        public string sourceCode { get; set; }
        public string offerKey { get; set; }
    }

	public class LeadPromotion
	{
		/// <summary>
		/// The property shares its element type's name, which C# allows; the JSON key must match
		/// it, ignoring case.
		/// </summary>
		public List<LeadPromotionExtendedType> LeadPromotionExtendedType { get; set; }
	}

    public class HealthInformationResponse
    {
        public List<LeadPromotion> leadPromotion { get; set; }
    }

    public class LeadInteractionResponse
    {
        public LeadInteractionExtendedType LeadInteractionExtendedType { get; set; }
    }

    public class LeadInteractionExtendedType
    {
        public string transactionId { get; set; }
        public string description { get; set; }
        public string severity { get; set; }
    }

    /// <summary>
    /// blacklistDays, offerStatus and personId have no matching field in LeadPromotionExtendedType
    /// and must be supplied separately.
    /// </summary>
    public class UpdateLeadPromotionObject
    {
        public string blacklistDays { get; set; }
        public string eventDesc { get; set; }
        public string mdmPersonId { get; set; }
        public string memberIdType { get; set; }
        public string offerCode { get; set; }
        public string offerStatus { get; set; }
        public string opportunityTypeCD { get; set; }
        public string personId { get; set; }
        public string srcMemberId { get; set; }
        public string srcMemberIdType { get; set; }
        public string treatmentCode { get; set; }
        public string sourceCd { get; set; }
        public string mbrOppId { get; set; }
    }
}
