/*
 * Builds the secure-messaging session settings once, in the constructor, from the environment, the
 * shared configuration and the signed-in identity. It then hands those settings to a gateway
 * authentication service whenever one is requested. The access token and plan selection are read
 * at construction, so a provider created earlier keeps the values it saw at that time. Deriving
 * from Java.Lang.Object lets the class implement the bound Java interface.
 */
using System;
using CrossCarrier.Model.Configuration;
using Com.Synevan.Securemessaging.Component.Session;
using CrossCarrier.HSID;
using Com.Synevan.Securemessaging.Component.Domain;
using Com.Synevan.Healthsafeid.Utilities;
using Com.Synevan.Securemessaging.Component.Services.Authentication;
using CrossCarrier.Constants;

namespace CrossCarrier.Droid
{
	public class H4mAuthenticationProvider : Java.Lang.Object, IAuthenticatorProvider
	{
        public H4mSessionConfiguration Config;

        public H4mAuthenticationProvider()
        {
            Config = new H4mSessionConfiguration();
            string authUrl = SecureMessagingConstants.GetAuthUrl();
            string gatewayAuthUrl = EnvManager.Instance.GatewayBaseHost() + "/messaging/mailBox";
            string mailBoxId = Configuration.SharedConfiguration.GetSMMailBoxId();

            Config.AuthUrl = authUrl;
            Config.GatewayAuthUrl = gatewayAuthUrl;
            Config.GatewayClientId = EnvManager.Instance.ClientId();
            Config.GatewayPlanSelection = Hsid.Instance.PlanSelectionBase64;
            Config.AccessToken = Hsid.Instance.accessToken;
            Config.SourceUrl = HealthSafeIdConstants.GetOIDCSourceUrl(DataHolder.DataHolder.Instance.appEnvironment);
            Config.Host = EnvManager.Instance.SecureMessagingHostWithUrl();
            Config.Version = "v2";

            var recipientMailbox = new Mailbox();
            // ParseInt throws if the stored mailbox id is not a whole number, so construction
            // fails on a bad or empty value.
            recipientMailbox.Mid = new Java.Lang.Integer(Java.Lang.Integer.ParseInt(mailBoxId));
            recipientMailbox.Name = Configuration.SharedConfiguration.IsGEUser() ? "Employer Health Coach" : "DORDEDEX Customer Care";

            var senderMailbox = new Mailbox();
            senderMailbox.Name = "You";

            Config.RecipientMailbox = recipientMailbox;
            Config.SenderMailbox = senderMailbox;
        }

        public IAuthenticationService Authenticator
        {
            // Each read creates a new service, but every instance shares this same Config object.
            get { return new GatewayAuthenticationService(Config); }
        }
    }
}
