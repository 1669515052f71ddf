/*
 * Describes a titled, language-tagged document URL. An entry can also carry a nested list of
 * entries, which GetHandbookOrEvidences returns as is and which is null until set.
 */
using System.Collections.Generic;

namespace CrossCarrier.Model
{
	public class HandbookOrEvidence
	{
		public HandbookOrEvidence ()
		{
			
		}

		public HandbookOrEvidence (string title, string language, string url)
		{
			this.Title = title;
			this.Language = language;
			this.URL = url;
		}

		public string Title { get; set; }
		public string URL { get; set; }
		public string Language { get; set; }

		public List<HandbookOrEvidence> HandbookOrEvidences {
			get;
			set;
		}

		public List<HandbookOrEvidence> GetHandbookOrEvidences ()
		{
			return HandbookOrEvidences;
		}
	}

}
