namespace CrossCarrier.Droid.Login
{
    // The environment the app signs in against (AppSetup's names: PROD, UAT_PROD, STAGE …): the one DataHolder holds
    // and HealthSafeIdConstants.SetSelectedEnvironment is given (MainApp, SessionUtils).
    public static class ConfigurationConstants
    {
        public static string EnvironmentValue => DataHolder.DataHolder.Instance.appEnvironment;
    }
}
