using System;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    public class LoginFinishedEventArgs : global::System.EventArgs
    {
        public LoginFinishedEventArgs(string sessionCookie, string securityTokenHeader, string oIdCIDToken, string accessToken, string clientId, string clientSecret, string cookieValue, string memberId)
        {
            SessionCookie = sessionCookie;
            SecurityTokenHeader = securityTokenHeader;
            OIdCIDToken = oIdCIDToken;
            AccessToken = accessToken;
            ClientId = clientId;
            ClientSecret = clientSecret;
            CookieValue = cookieValue;
            MemberId = memberId;
        }

        public string SessionCookie { get; private set; }
        public string SecurityTokenHeader { get; private set; }
        public string OIdCIDToken { get; private set; }
        public string AccessToken { get; private set; }
        public string ClientId { get; private set; }
        public string ClientSecret { get; private set; }
        public string CookieValue { get; private set; }
        public string MemberId { get; private set; }
    }

    public class ShowMultiplePlanSelectionEventArgs : global::System.EventArgs
    {
        public ShowMultiplePlanSelectionEventArgs(string o_this, string sessionCookie, string securityTokenHeader, string clientId, string clientSecret, string cookieValue, string memberId)
        {
            O_this = o_this;
            SessionCookie = sessionCookie;
            SecurityTokenHeader = securityTokenHeader;
            ClientId = clientId;
            ClientSecret = clientSecret;
            CookieValue = cookieValue;
            MemberId = memberId;
        }

        public string O_this { get; private set; }
        public string SessionCookie { get; private set; }
        public string SecurityTokenHeader { get; private set; }
        public string ClientId { get; private set; }
        public string ClientSecret { get; private set; }
        public string CookieValue { get; private set; }
        public string MemberId { get; private set; }
    }
}
