namespace CrossCarrier.Droid
{
    // Addresses of the secure-messaging service that H4mAuthenticationProvider puts into the SDK's session configuration.
    public static class SecureMessagingConstants
    {
        // Token endpoint of the secure-messaging host of the current environment (EnvManager).
        public static string GetAuthUrl()
        {
            string host = EnvManager.Instance.SecureMessagingHostWithUrl();
            return host == null ? null : host + "/oauth/token";
        }
    }
}
