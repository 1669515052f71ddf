using System;
using System.Globalization;
using System.Linq;
using System.Net;
using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Mappers
{
    /// <summary>
    /// The signed-in Dorlezo member as the app's configuration user: the site's session cookie, and the family
    /// members offered by the claims summary's member selector.
    /// </summary>
    public class DorlezoUserMapper : IDorlezoUserMapper
    {
        public DorlezoConfigurationUser Map(DorlezoLoginResponse.UserInfo apiUser, CookieCollection sessionCookie, DorlezoClaimSummaryOptionsResponse claimOptions)
        {
            var member = apiUser?.Member;
            var user = new DorlezoConfigurationUser
            {
                FirstName = member?.FirstName,
                LastName = member?.LastName,
                MemberId = member?.MemberId,
                MemberUniqueSequenceNumber = member?.DependentSequenceNumber,
                NurseLinePhoneNumber = apiUser?.General?.NurseLinePhone,
                SessionCookie = sessionCookie,
                UserType = UserType.LegacyDorlezo
            };

            DateTime dateOfBirth;
            if (DateTime.TryParse(member?.DateOfBirth, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out dateOfBirth))
            {
                user.DateOfBirth = dateOfBirth;
            }
            GenderType gender;
            if (Enum.TryParse(member?.Gender, true, out gender))
            {
                user.Gender = gender;
            }

            var memberField = claimOptions?.Response?.Fields?.FirstOrDefault(f => string.Equals(f.Name, "memberId", StringComparison.OrdinalIgnoreCase));
            var options = memberField?.Set?.Options?.Option;
            if (options != null)
            {
                user.FamilyMembers = options
                    .Where(o => o.Code != DorlezoConstants.DorlezoPortalMemberSelector)
                    .Select(o => new FamilyMember { patientId = o.Code, firstName = o.Description })
                    .ToList();
            }
            return user;
        }
    }
}
