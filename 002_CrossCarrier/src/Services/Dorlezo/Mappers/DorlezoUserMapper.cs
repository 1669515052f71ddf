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

            if (apiUser?.IdCards != null)
            {
                // The temporary ID cards the site offers for download (IDCardWebViewForDorlezoFragment shows the first).
                user.IdCards = apiUser.IdCards
                    .Where(c => !string.IsNullOrEmpty(c.Url))
                    .Select(c =>
                    {
                        var name = SplitName(c.Name);
                        DateTime birth;
                        DateTime.TryParse(c.Birth, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out birth);
                        return new DorlezoIdCard(name.first, name.last, c.PrintId, birth, new Uri(c.Url, UriKind.RelativeOrAbsolute));
                    })
                    .ToList();
            }

            var memberField = claimOptions?.Response?.Fields?.FirstOrDefault(f => string.Equals(f.Name, "memberId", StringComparison.OrdinalIgnoreCase));
            var options = memberField?.Set?.Options?.Option;
            if (options != null)
            {
                user.FamilyMembers = options
                    .Where(o => o.Code != DorlezoConstants.DorlezoPortalMemberSelector)
                    .Select(o => { var name = SplitName(o.Description); return new FamilyMember { patientId = o.Code, firstName = name.first, lastName = name.last }; })
                    .ToList();
            }
            return user;
        }

        // The site gives a full name: its first word is the first name, the rest the last name.
        static (string first, string last) SplitName(string fullName)
        {
            var name = (fullName ?? string.Empty).Trim();
            var space = name.IndexOf(' ');
            return space < 0 ? (name, string.Empty) : (name.Substring(0, space), name.Substring(space + 1));
        }
    }
}
