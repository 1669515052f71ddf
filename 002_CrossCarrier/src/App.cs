using Autofac;

using CrossCarrier.Enums;


namespace CrossCarrier
{
    public class App
    {
        private static IContainer container;

        public static void Init(AppSetup appSetup)
        {
            container = appSetup.BuildContainer();
		}

        public static void InitAtLogin(AppSetup appSetup, ConfigurationMode configurationMode)
        {
            container = appSetup.BuildContainerLogin(configurationMode);
        }

        public static void InitAtLogin(AppSetup appSetup, ConfigurationMode configurationMode, string fileSelected)
        {
            container = appSetup.BuildContainerLogin(configurationMode, fileSelected);
        }

		public static T Resolve<T>()
		{
			return container.Resolve<T>();
		}
	}
}
