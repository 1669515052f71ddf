/*
 * Plain request body of string fields: member identity, name, birth date, user time zone and
 * dialed number.
 */
namespace CrossCarrier.Model
{
	public class DorlezoEasyConnectRequest
	{
		public DorlezoEasyConnectRequest()
		{
		}
		public string memberId { get; set; }
		public string firstName { get; set; }
		public string lastName { get; set; }
		public string dateOfBirth { get; set; }
		public string userTimeZone { get; set; }
		public string sourceDialedNumber { get; set; }
	}
}
