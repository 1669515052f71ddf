/*
 * Holds display data for one premium designation: a code combination, heart types and description,
 * popup text and a display type. All of it is set through the constructor, and every property
 * keeps a public setter.
 */
using System.Collections.Generic;

namespace CrossCarrier.Model
{
	public class PremiumDesignation
	{
		public List<HeartsDisplayType> heartTypes { get; set; }
		public string qCeCCombination { get; set; }
		public string heartDescription { get; set; }
		public string popupTitle { get; set; }
		public string popupDescription { get; set; }
		public PremiumDesignationDisplayType premiumDesignationDisplayType { get; set;}


		/// <summary>
		/// The popupMessage argument is stored in popupDescription; the other arguments go to the
		/// properties of matching meaning.
		/// </summary>
		public PremiumDesignation (string codeCombo, string heartDescription, 
			string popupTitle, string popupMessage, List<HeartsDisplayType> heartTypes, 
			PremiumDesignationDisplayType premiumDesignationDisplayType)
		{
			this.qCeCCombination = codeCombo;
			this.heartTypes = heartTypes;
			this.heartDescription = heartDescription;
			this.popupTitle = popupTitle;
			this.popupDescription = popupMessage;
			this.premiumDesignationDisplayType = premiumDesignationDisplayType;
		}
	}
}
