/*
 * Request body for changing one preference. It carries the entry as it was (oldItem), the entry as
 * it should become (newItem) and the UserInfo of the user it belongs to. OldItem and NewItem
 * repeat the fields of ListValue except consumerPreferenceTypeCode, so a ListValue's values map
 * onto either one. Their code fields reuse the small code and sourceSysCode classes of the
 * preference response.
 */
using System;

namespace CrossCarrier.Model
{
    public class UpdatePreferences
    {

        public OldItem oldItem { get; set; }

        public NewItem newItem { get; set; }

        public UserInfo userInfo { get; set; }

        public UpdatePreferences()
        {

        }
    }

    public class OldItem
	{
		public SourceSystemCode sourceSystemCode { get; set; }

		public CommunicationTypeCode communicationTypeCode { get; set; }

		public CategoryRelationshipCode categoryRelationshipCode { get; set; }

		public RelatedPreferenceCategoryCode relatedPreferenceCategoryCode { get; set; }

		public PreferenceCategoryLevelCode preferenceCategoryLevelCode { get; set; }

		public PreferenceCategoryTypeCode preferenceCategoryTypeCode { get; set; }

		public AddressTypeCode addressTypeCode { get; set; }

		/// <summary>
		/// Typed as object, unlike the typed IndividualElectronicCommunicationTypeCode in NewItem,
		/// so whatever value it holds, including null, serializes as given.
		/// </summary>
		public Object individualElectronicCommunicationTypeCode { get; set; }

		public CommunicationTypeEffectiveDate communicationTypeEffectiveDate { get; set; }

		public CommunicationTypeExpirationDate communicationTypeExpirationDate { get; set; }

		public string individualPreferenceElectIndicator { get; set; }

		public string communicationTypeDefaultIndicator { get; set; }

		public string activeStatusIndicator { get; set; }
    }


    /// <summary>
    /// Carries the wanted state. GetPreferredContactType reads an activeStatusIndicator of "Y" on
    /// an "EM" entry as paperless.
    /// </summary>
    public class NewItem
	{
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
}
