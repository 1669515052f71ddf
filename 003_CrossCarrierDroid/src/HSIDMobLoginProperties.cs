/*
 * Holds the values for a login call, read from the shared configuration and the cached HSID
 * identifier when an instance is constructed. It can package some of them as a form-encoded body.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    public class HSIDMobLoginProperties
    {
        /// <summary>
        /// Field initializers run per instance, so a new object is needed to pick up later
        /// configuration changes.
        /// </summary>
        public String GroupId = Configuration.SharedConfiguration.GetGroupNumber();
        public String UUID = HSID.Hsid.Instance.CachedId;
        public String MemberId = Configuration.SharedConfiguration.GetProperMemberIdForMemberHanbooks();
        public String Action = "hsidLogin";
        public String IdMemberType = Configuration.SharedConfiguration.GetIdMemberType();
        public String IdPolicyType = "groupId";

        public HttpContent GetPostContent()
        {
            // The body carries groupid, UUID, memberId, a fixed action and mobileapp=true. The
            // member type and policy type fields are not included.
            var values = new[]
            {
                new KeyValuePair<string, string>("groupid", GroupId),
                new KeyValuePair<string, string>("UUID", UUID),
                new KeyValuePair<string, string>("memberId", MemberId),
                new KeyValuePair<string, string>("action", "hsidLogin"),
                new KeyValuePair<string, string>("mobileapp", "true")
            };

            return new FormUrlEncodedContent(values);
        }
    }

}
