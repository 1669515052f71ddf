/*
 * Models the managed-preferences payload (user info, email contacts, addresses, phones and
 * preference categories) and the reply status of a preference update, and reads display values out
 * of it. The getters on ManagedPreferenceResponse scan the deserialized lists with FirstOrDefault,
 * so only the first matching entry counts. They return string.Empty when a list or matching item
 * is missing. Phone entries are told apart by communicationTypeCode.code, which PrimaryContactName
 * looks up as home for "1", work for "2" and mobile for "4". PrimaryContactCode translates those
 * localized labels back to codes. PreferenceDataItem chooses paperless or mail from its list
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrossCarrier.Enums;
using Newtonsoft.Json;
using CrossCarrier.Localizations;
using System.Linq.Expressions;

namespace CrossCarrier.Model
{
	public class ManagedPreferenceResponse
	{
		public ManagedPreferenceResponse()
		{

		}

		public UserInfo userInfo { get; set; }

		public List<ElectronicContactItem> electronicContactItems { get; set; }

		/// <summary>
		/// Only address carries an explicit JsonProperty; the other lists bind by their property
		/// names.
		/// </summary>
		[JsonProperty("address")]
		public List<PreferenceAddress> address { get; set; }

		public List<TelephoneItem> telephoneItems { get; set; }

		public List<Preference> preferences { get; set; }

		/// <summary>
		/// Returns preferences exactly as stored, which is null when the payload had none.
		/// </summary>
		public List<Preference> GetPreferences ()
		{
			if (preferences != null) {
				return preferences;
			}
			return null;
		}

		/// <summary>
		/// Takes the first electronic contact whose primaryElectronicAddressIndicator is exactly
		/// "Y" (so "y" does not match) and returns its address trimmed. It returns empty when none
		/// is flagged or the address is null.
		/// </summary>
		public string GetPrimaryEmailAddress ()
		{
			if (electronicContactItems != null) {
				var primaryEmailItem = electronicContactItems.FirstOrDefault (cus => cus.primaryElectronicAddressIndicator == "Y");
                if (primaryEmailItem != null && primaryEmailItem.electronicAddress != null) {
                    return primaryEmailItem.electronicAddress.Trim();
                }
			}
            return string.Empty;
		}

		/// <summary>
		/// Takes the first phone whose code is "1" and returns its trimmed number. Any later
		/// entries with the same code are ignored, and it returns empty when none exists or the
		/// number is null.
		/// </summary>
		public string GetHomePhoneNumber ()
		{
			if (telephoneItems != null) {
				var homePhoneitem = telephoneItems.FirstOrDefault (item => item.communicationTypeCode != null && item.communicationTypeCode.code == "1");
				if (homePhoneitem != null && homePhoneitem.telephoneNumber!=null) {
                    return homePhoneitem.telephoneNumber.Trim(); 
                }
			}
            return string.Empty;
		}

		/// <summary>
		/// Same lookup as GetHomePhoneNumber, keyed on code "4".
		/// </summary>
		public string GetMobilePhoneNumber ()
		{
			if (telephoneItems != null) {
				var mobilePhoneitem = telephoneItems.FirstOrDefault (item => item.communicationTypeCode != null && item.communicationTypeCode.code == "4");
				if (mobilePhoneitem != null && mobilePhoneitem.telephoneNumber!=null) {
                    return mobilePhoneitem.telephoneNumber.Trim();
                }
			}
			return string.Empty;
		}

		/// <summary>
		/// Same lookup as GetHomePhoneNumber, keyed on code "2".
		/// </summary>
		public string GetWorkPhoneNumber ()
		{
			if (telephoneItems != null) {
				var workPhoneitem = telephoneItems.FirstOrDefault (item => item.communicationTypeCode != null && item.communicationTypeCode.code == "2");
				if (workPhoneitem != null && workPhoneitem.telephoneNumber!=null ) {
                    return workPhoneitem.telephoneNumber.Trim();
                }
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the localized type label of the first phone flagged primary "Y", not its number.
		/// A code other than "1", "2" or "4" yields an empty string through PrimaryContactName.
		/// </summary>
		public string GetPrimaryContactNumber ()
		{
			if (telephoneItems != null) {
				var primaryItem = telephoneItems.FirstOrDefault (item => item.primaryTelephoneIndicator=="Y");
				if (primaryItem != null && primaryItem.communicationTypeCode!=null && primaryItem.communicationTypeCode.code!=null) {
					return PrimaryContactName(primaryItem.communicationTypeCode.code);
                }
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns accessTypeCode untrimmed, and it can be null even when a code "1" entry exists.
		/// The result is string.Empty only when no such entry is found.
		/// </summary>
		public string GetHomePhoneAccessType ()
		{
			if (telephoneItems != null) {
				var homePhoneitem = telephoneItems.FirstOrDefault (item => item.communicationTypeCode != null && item.communicationTypeCode.code == "1");
				if (homePhoneitem != null && homePhoneitem.communicationTypeCode!=null && homePhoneitem.communicationTypeCode.code!=null) {
					return homePhoneitem.accessTypeCode;
                }
			}
			return string.Empty;
		}

		/// <summary>
		/// Same as GetHomePhoneAccessType, for code "4".
		/// </summary>
		public string GetMobilePhoneAccessType ()
		{
			if (telephoneItems != null) {
				var mobilePhoneitem = telephoneItems.FirstOrDefault (item => item.communicationTypeCode != null && item.communicationTypeCode.code == "4");
				if (mobilePhoneitem != null && mobilePhoneitem.communicationTypeCode!=null && mobilePhoneitem.communicationTypeCode.code!=null) {
					return mobilePhoneitem.accessTypeCode;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Same as GetHomePhoneAccessType, for code "2".
		/// </summary>
		public string GetWorkPhoneAccessType ()
		{
			if (telephoneItems != null) {
				var workPhoneitem = telephoneItems.FirstOrDefault (item => item.communicationTypeCode != null && item.communicationTypeCode.code == "2");
				if (workPhoneitem != null && workPhoneitem.communicationTypeCode!=null && workPhoneitem.communicationTypeCode.code!=null) {
					return workPhoneitem.accessTypeCode;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Reads the access type from the primary email entry, chosen as in GetPrimaryEmailAddress,
		/// not from the address list. It returns the trimmed value only when both electronicAddress
		/// and accessTypeCode are present.
		/// </summary>
		public string GetAddressAccessType()
		{
			if (electronicContactItems != null) {
				var primaryEmailItem = electronicContactItems.FirstOrDefault(cus => cus.primaryElectronicAddressIndicator == "Y");
				if (primaryEmailItem != null && primaryEmailItem.electronicAddress != null && primaryEmailItem.accessTypeCode != null) {
					return primaryEmailItem.accessTypeCode.Trim();
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Maps a phone code to its label through SharedLocalization; any other code gives
		/// string.Empty.
		/// </summary>
		private string PrimaryContactName (string code)
		{
			string name = string.Empty;
			if (code == "1") {
				name = Localization.SharedLocalization.GetString ("Epmp_HomePhone");
			} else if (code == "2") {
				name = Localization.SharedLocalization.GetString ("Epmp_WorkPhone");
			} else if (code == "4") {
				name = Localization.SharedLocalization.GetString ("Epmp_MobilePhone");
			}
			return name;
		}

		/// <summary>
		/// Inverse of PrimaryContactName. It compares name against the labels of the current
		/// localization, so a label captured under another language maps to string.Empty, as does
		/// any unknown name.
		/// </summary>
		public string PrimaryContactCode (string name)
		{
			string code = string.Empty;
			if (name == Localization.SharedLocalization.GetString ("Epmp_HomePhone")) {
				code = "1";
			} else if (name == Localization.SharedLocalization.GetString ("Epmp_WorkPhone")) {
				code = "2";
			} else if (name == Localization.SharedLocalization.GetString ("Epmp_MobilePhone")) {
				code = "4";
			}
			return code;
		}

		public string GetAddressToDisplay ()
		{
			if (address != null && address.Count > 0) {
				return address [0].addresLine1 + " " + address [0].townName + ", " + address [0].state + " " + address [0].postalCode;
			}
			return string.Empty;
		}

	}

	/// <summary>
	/// Also sent back as part of UpdatePreferences to identify the user.
	/// </summary>
	public class UserInfo
	{
		public string userType { get; set; }

		public string appName { get; set; }

		public string userId { get; set; }

		public string sysSourceCode { get; set; }

		public string id { get; set; }
	}

	public class CommunicationTypeCode
	{
		public string code { get; set; }

		public string sourceSysCode { get; set; }
	}

	public class CommunicationTypeDescription
	{
		public string text { get; set; }
	}

	public class ElectronicMessageFormatTypeCode
	{
		public string code { get; set; }
	}

	/// <summary>
	/// An entry whose primaryElectronicAddressIndicator is "Y" is the one the email and access-type
	/// getters pick.
	/// </summary>
	public class ElectronicContactItem
	{
		public CommunicationTypeCode communicationTypeCode { get; set; }

		public CommunicationTypeDescription communicationTypeDescription { get; set; }

		public ElectronicMessageFormatTypeCode electronicMessageFormatTypeCode { get; set; }

		public string electronicAddress { get; set; }

		public string primaryElectronicAddressIndicator { get; set; }

		public string accessTypeCode { get; set; }
	}

	public class PreferenceAddress
	{
        public string addresLine1 { get; set; }
        public string addresLine2 { get; set; }
        public string addresLine3 { get; set; }
        public string townName { get; set; }
        public string postalCode { get; set; }
        public string state { get; set; }
        public string addressTypeCode { get; set; }
        public string addressTypeDescription { get; set; }
	}

	public class TelephoneItem
	{
		public CommunicationTypeCode communicationTypeCode { get; set; }

		public CommunicationTypeDescription communicationTypeDescription { get; set; }

		public string telephoneNumber { get; set; }

		public string primaryTelephoneIndicator { get; set; }

		public string accessTypeCode { get; set; }
	}

	public class SourceSystemCode
	{
		public string code { get; set; }

		public string sourceSysCode { get; set; }
	}

	public class CategoryRelationshipCode
	{
		public string code { get; set; }

		public string sourceSysCode { get; set; }
	}

	public class RelatedPreferenceCategoryCode
	{
		public string code { get; set; }

		public string sourceSysCode { get; set; }
	}

	public class PreferenceCategoryLevelCode
	{
		public string code { get; set; }

		public string sourceSysCode { get; set; }
	}

	public class PreferenceCategoryTypeCode
	{
		public string code { get; set; }

		public string sourceSysCode { get; set; }
	}

	public class AddressTypeCode
	{
		public string code { get; set; }

		public string sourceSysCode { get; set; }
	}

	public class IndividualElectronicCommunicationTypeCode
	{
		public string code { get; set; }

		public string sourceSysCode { get; set; }
	}

	public class CommunicationTypeEffectiveDate
	{
		public string date { get; set; }

		public string time { get; set; }
	}

	public class CommunicationTypeExpirationDate
	{
		public string date { get; set; }

		public string time { get; set; }
	}

	/// <summary>
	/// One option row of a preference item. GetPreferredContactType looks for
	/// consumerPreferenceTypeCode "EM" and treats activeStatusIndicator "Y" as on. OldItem and
	/// NewItem repeat these fields apart from consumerPreferenceTypeCode.
	/// </summary>
	public class ListValue
	{
		public string consumerPreferenceTypeCode { get; set; }

		public SourceSystemCode sourceSystemCode { get; set; }

		public CommunicationTypeCode communicationTypeCode { get; set; }

		public CategoryRelationshipCode categoryRelationshipCode { get; set; }

		public RelatedPreferenceCategoryCode relatedPreferenceCategoryCode { get; set; }

		public PreferenceCategoryLevelCode preferenceCategoryLevelCode { get; set; }

		public PreferenceCategoryTypeCode preferenceCategoryTypeCode { get; set; }

		public AddressTypeCode addressTypeCode { get; set; }

		public IndividualElectronicCommunicationTypeCode individualElectronicCommunicationTypeCode { get; set; }

		public CommunicationTypeEffectiveDate communicationTypeEffectiveDate { get; set; }

		public CommunicationTypeExpirationDate communicationTypeExpirationDate { get; set; }

		public string individualPreferenceElectIndicator { get; set; }

		public string communicationTypeDefaultIndicator { get; set; }

		public string activeStatusIndicator { get; set; }
	}

	public class PreferenceDataItem
	{
		public string preferenceName { get; set; }

		public string showDisplayDesc { get; set; }

		public string displayDescription { get; set; }

		public string showHelpText { get; set; }

		public string helpText { get; set; }

		public List<ListValue> listValues { get; set; }

		public string consentText { get; set; }

		public string consentTextId { get; set; }

		/// <summary>
		/// Reads the listValues argument, not this item's own property, and a null argument throws
		/// from FirstOrDefault. It returns Paperless only when the first "EM" entry has
		/// activeStatusIndicator exactly "Y". A missing entry or any other indicator gives Mail.
		/// </summary>
		public PreferredContactType GetPreferredContactType (List<ListValue> listValues)
		{
			var emailPrefItem = listValues.FirstOrDefault (item => item.consumerPreferenceTypeCode == "EM");
			if (emailPrefItem != null && !string.IsNullOrEmpty (emailPrefItem.activeStatusIndicator) && emailPrefItem.activeStatusIndicator.Equals ("Y")) {
				return PreferredContactType.Paperless;
			}
			return PreferredContactType.Mail;
		}
	}

	/// <summary>
	/// A named category grouping the preference items shown under it.
	/// </summary>
	public class Preference
	{
		public string categoryName { get; set; }

		public List<PreferenceDataItem> preferenceDataItems { get; set; }
	}

	public class PreferenceSuccessResponse
	{
		public string status { get; set; }

		public string description { get; set; }
	}



}
