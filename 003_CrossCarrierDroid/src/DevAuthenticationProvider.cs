/*
 * Gives the messaging library an authentication service built from one session configuration. That
 * configuration holds the host from the environment manager, the API version, space and client
 * credentials, and a recipient and a sender mailbox. The recipient's display name is picked by
 * IsGEUser at construction.
 */
using Com.Synevan.Securemessaging.Component.Domain;
using Com.Synevan.Securemessaging.Component.Services.Authentication;
using Com.Synevan.Securemessaging.Component.Session;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
	public class DevAuthenticationProvider : Java.Lang.Object, IAuthenticatorProvider
	{
		public SessionConfiguration Config;

		public DevAuthenticationProvider()
		{
			Config = new SessionConfiguration();
			Config.Host = EnvManager.Instance.SecureMessagingHostWithUrl();
			Config.Version = @"v2";
			Config.SpaceId = (Java.Lang.Number)26;
			Config.ClientId = @"YOUR_CLIENT_ID";
			Config.ClientSecret = @"YOUR_CLIENT_SECRET";
			Mailbox recipientMailbox = new Mailbox();
			recipientMailbox.Mid = (Java.Lang.Number)937972;
			recipientMailbox.Name = Configuration.SharedConfiguration.IsGEUser() ? "Health Coach from Contoso" : "DORDEDEX Customer Care";

			Mailbox senderMailbox = new Mailbox();
			senderMailbox.Mid = (Java.Lang.Number)981850;
			senderMailbox.Name = @"You";
			Config.RecipientMailbox = recipientMailbox;
			Config.SenderMailbox = senderMailbox;
		}

		public IAuthenticationService Authenticator
		{
			get
			{
				// Each read creates a new service over the same Config object, so changes made to
				// Config after construction reach services created later.
				return new AuthenticationService(Config);
				
			}
		}
	}
}
