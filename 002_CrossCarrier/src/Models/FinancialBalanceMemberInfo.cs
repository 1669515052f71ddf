/*
 * Holds the member fields for a financial balance lookup; the constructor passes the birth date
 * through Format.FormatDateOfBirth and stores the other values as given.
 */
using CrossCarrier.Utilities;

namespace CrossCarrier.Models
{
	public class FinancialBalanceMemberInfo
   {
		public FinancialBalanceMemberInfo(string dob, string lName, string groupNum, string memberId, string eeid)
		{
			this.dob = Format.FormatDateOfBirth(dob);
			lastName = lName;
			// policyId and groupId both start as groupNum.
			policyId = groupNum;
			groupId = groupNum;
			this.memberId = memberId;
			this.eeid = eeid;
		}

      public string dob { get; set; }
      public string lastName { get; set; }
			public string policyId { get; set; }
      public string groupId { get; set; }
      public string memberId { get; set; }
      public string eeid { get; set; }
   }
}
