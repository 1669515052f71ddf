using System.Threading.Tasks;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Member information without a call: taken from the signed-in member's configuration.
    /// </summary>
    public class FakeMemberInfoService : IMemberInfoService
    {
        public Task<Member> GetMemberInfo()
        {
            var user = Model.Configuration.Configuration.SharedConfiguration?.User;
            var member = new Member();
            if (user != null)
            {
                member.ID = user.MemberId;
                member.GroupID = user.GroupNumber;
                member.FirstName = user.FirstName;
                member.LastName = user.LastName;
                member.Dob = user.DateOfBirth.ToString("MM/dd/yyyy");
                member.Gender = user.Gender;
                member.Relationship = user.Relationship;
            }
            return Task.FromResult(member);
        }
    }
}
