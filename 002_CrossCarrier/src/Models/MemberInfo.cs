/*
 * Carries a member's profile, identifiers and coverage data as settable string properties plus one
 * boolean flag; nothing here holds logic, so each value is whatever callers assign.
 */
namespace CrossCarrier.Models
{
  public class MemberInfo
  {
    public string fname { get; set; }
    public string lname { get; set; }
    public string gender { get; set; }
    public string dob { get; set; }
    public string memberid { get; set; }
    public string relationship { get; set; }

    public string insurer { get; set; }
    public string profileimage { get; set; }
    public string idcardimage { get; set; }
    public string profilenote { get; set; }
    public string groupNum { get; set; }
    public string depSeqNum { get; set; }
    /// <summary>
    /// isMember is a public field rather than a property, and it starts true on every new instance,
    /// while the other members start null.
    /// </summary>
    public bool isMember = true;
    public string coverageType { get; set; }

    public string eeId { get; set; }
    public string uniqueId { get; set; }

    public string loggedMemberUniqueId { get; set; }

    public string dateOfLastUpdateofnonMbrID { get; set; }
    public string memUniqueSeqNum { get; set; }
    public string memberUcssSeqNum { get; set; }
    public string emailID { get; set; }

    public string relationshipSeqNum { get; set; }

    public string xrefId { get; set; }
  }
}
