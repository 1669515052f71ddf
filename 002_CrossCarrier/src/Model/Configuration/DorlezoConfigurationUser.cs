using System.Collections.Generic;
using System.Net;

namespace CrossCarrier.Model.Configuration
{
	/// <summary>
	/// The configuration user of a member signed in through the Dorlezo site: keeps the site's session cookie.
	/// </summary>
	public class DorlezoConfigurationUser : ConfigurationUser
	{
		public CookieCollection SessionCookie { get; set; }
		public List<FamilyMember> FamilyMembers { get; set; } = new List<FamilyMember>();
		public string NurseLinePhoneNumber { get; set; }
		public List<DorlezoIdCard> IdCards { get; set; } = new List<DorlezoIdCard>();
	}
}
