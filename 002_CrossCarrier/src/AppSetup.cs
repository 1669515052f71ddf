/*
 * Builds the Autofac container that maps service interfaces to implementations for the app.
 * BuildContainer picks the demo or regular registration set through IsDemo. Both sets register the
 * Dorlezo API clients, mappers and services first, then the Gateway and fake instances, then the
 * provider-search filter strategies. For many interfaces a Gateway instance and a Dorlezo type sit
 * under ServiceType keys, and an unkeyed delegate picks one of them at resolve time from the
 * shared configuration's current user. BuildContainerLogin builds a separate container from
 * virtual hooks that subclasses fill in.
 */
using Autofac;
using CrossCarrier.Enums;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using CrossCarrier.Services.Fakes;
using CrossCarrier.Services.Dorlezo;
using CrossCarrier.Services.Dorlezo.Api;
using CrossCarrier.Services.Dorlezo.Mappers;
using CrossCarrier.Strategies.ProviderSearch;
using System;

namespace CrossCarrier
{
	/// <summary>
	/// Not sealed, and the registration methods are protected virtual, so a platform subclass can
	/// override RegisterDependencies or the login hooks while still reaching the private helpers
	/// through base calls.
	/// </summary>
	public class AppSetup
	{
		#region Environments
	        
        /// <summary>
        /// Environment names as plain strings. BUILD_ENVIRONMENT below selects one of them, and
        /// because it is a const its value is compiled into every assembly that reads it, so
        /// changing it means rebuilding those callers too.
        /// </summary>
        public const string DEV1_ENV = "DEV1";
        public const string DEV2_ENV = "DEV2";
        public const string TEST_ENV = "TEST";
        public const string STAGE_ENV = "STAGE";
        public const string STAGE2_ENV = "STAGE2";
        public const string UAT_PROD_ENV = "UAT_PROD";
        public const string PROD_ENV = "PROD";
        public const string DEMO_ENV = "DEMO";

		#endregion

        /// <summary>
        /// Be sure and update the value in your environments' DEBUG and RELEASE constants, also.
        /// </summary>
        public const string BUILD_ENVIRONMENT = PROD_ENV;

        public static bool IsDemo ()
        {
            // Returns a constant false, so BuildContainer takes the RegisterDependencies branch;
            // returning true would switch every build to the demo registrations with their fakes.
            return false;
        }

		public IContainer BuildContainer ()
		{
			// Each call creates a fresh builder and container, and the Register methods create new
			// service objects each time, so two containers never share instances.
			var builder = new ContainerBuilder ();
            if (IsDemo()) RegisterDependencies_Demo (builder);
			else RegisterDependencies (builder);
			return builder.Build ();
		}

        /// <summary>
        /// Treated same as BuildContainerLogin ()
        /// However, some native implementations may need to have different functionality when logging in
        /// If you are unsure which function to call, call BuildContainerLogin ()
        /// </summary>
        public IContainer BuildContainerLogin (ConfigurationMode configurationMode)
        {
            // What this container holds depends entirely on the override. With the base class's
            // empty RegisterDepenciesAtLogin it has no registrations, and any Resolve on it
            // throws.
            var builder = new ContainerBuilder ();
            RegisterDepenciesAtLogin (builder, configurationMode);
            return builder.Build ();
        }

        public IContainer BuildContainerLogin (ConfigurationMode configurationMode, string filename)
        {
            var builder = new ContainerBuilder ();
            // The filename is passed through unchanged as fileSelected, so it must already be in
            // the form the overload's own comment describes.
            RegisterDepenciesAtLogin (builder, configurationMode, filename);
            return builder.Build ();
        }

		protected virtual void RegisterDependencies (ContainerBuilder builder)
		{
			// Dorlezo registrations go first. Keyed lookups inside the delegates below run only at
			// resolve time, so their order against the keyed registrations does not matter. For
			// plain As<> registrations of the same interface, Autofac returns the one registered
			// last.
			RegisterDorlezoDependencies (builder);
			builder.RegisterInstance (new GtwyGlobalPostLocationUpdates ()).As<IGlobalLocationUpdateService>();
		    builder.RegisterInstance(new GtwyClaimService()).Keyed<IClaimService>(ServiceType.Gateway);
            // The delegate runs on every resolve (Autofac's default instance-per-dependency), so
            // it calls GetServiceType each time. For example, with a DorlezoConfigurationUser set
            // it yields a new DorlezoClaimsService; otherwise it yields the single
            // GtwyClaimService instance above. The same pattern repeats for the interfaces below.
            builder.Register<IClaimService>(c => c.ResolveKeyed<IClaimService>(
                GetServiceType())).As<IClaimService>();

            // NOTE: Cost care estimate has been deprecated in favor of the Healthcare Cost Estimator
            builder.RegisterInstance(new GtwyEstimateCareCostService()).Keyed<IEstimateCareCostService>(ServiceType.Gateway);
            // This class registers only a Gateway key for IEstimateCareCostService. If
            // GetServiceType returns Dorlezo, ResolveKeyed finds no component and throws.
            builder.Register<IEstimateCareCostService>(c => c.ResolveKeyed<IEstimateCareCostService>(
                GetServiceType())).As<IEstimateCareCostService>();

            builder.RegisterInstance(new GtwyMemberPlanService()).Keyed<IMemberPlanService>(ServiceType.Gateway);
            builder.Register<IMemberPlanService>(c => c.ResolveKeyed<IMemberPlanService>(
                GetServiceType())).As<IMemberPlanService>();

            builder.RegisterInstance(new GtwyProviderSearchService ()).Keyed<IProviderSearchService>(ServiceType.Gateway);
            builder.Register<IProviderSearchService>(c => c.ResolveKeyed<IProviderSearchService>(
                GetServiceType())).As<IProviderSearchService>();

		    builder.RegisterInstance(new GtwyLogoutService()).Keyed<ILogoutService>(ServiceType.Gateway);
            // For a Dorlezo user this resolves to the DorlezoLoginService singleton, the same
            // object that is served as IDorlezoLoginService.
            builder.Register<ILogoutService>(c => c.ResolveKeyed<ILogoutService>(
                GetServiceType())).As<ILogoutService>();

            builder.RegisterInstance(new GtwyEasyConnectService()).Keyed<IEasyConnectService>(ServiceType.Gateway);
            // Like IEstimateCareCostService, this interface has only a Gateway key here, so it
            // resolves only while GetServiceType returns Gateway.
            builder.Register<IEasyConnectService>(c => c.ResolveKeyed<IEasyConnectService>(
                    GetServiceType())).As<IEasyConnectService>();
         
            builder.RegisterInstance(new GtwyPushNotificationService()).Keyed<IPushNotificationService>(ServiceType.Gateway);
            builder.Register<IPushNotificationService>(c => c.ResolveKeyed<IPushNotificationService>(
                GetServiceType())).As<IPushNotificationService>();

			builder.RegisterInstance(new GtwyContactUsService()).Keyed<IContactUsService>(ServiceType.Gateway);
			builder.Register<IContactUsService>(c => c.ResolveKeyed<IContactUsService>(
				GetServiceType())).As<IContactUsService>();

		    builder.RegisterInstance(new GtwySSOService()).Keyed<ISSOService>(ServiceType.Gateway);
		    builder.Register<ISSOService>(c => c.ResolveKeyed<ISSOService>(
                GetServiceType())).As<ISSOService>();

			builder.RegisterInstance(new GtwyFinancialService()).Keyed<IFinancialService>(ServiceType.Gateway);
			builder.Register<IFinancialService>(c => c.ResolveKeyed<IFinancialService>(
				GetServiceType())).As<IFinancialService>();

		    // From here on, each interface gets one fixed implementation whatever the user type.
		    // RegisterInstance makes that object a singleton for this container.
		    builder.RegisterInstance(new GtwyConfigurationService()).As<IConfigurationService>();
		    builder.RegisterInstance(new GtwyIdCardService()).As<IIdCardService>();
		    builder.RegisterInstance(new GtwyJalteVexService()).As<IAskMayoService>();
            
		    builder.RegisterInstance(new GtwyPharmacySearchService()).As<IPharmacySearchService>();
		    builder.RegisterInstance(new GtwyMedicineCabinetService()).As<IMedicineCabinetService>();
		    builder.RegisterInstance(new GtwyDrugEstimateService()).As<IDrugEstimateService>();
		    builder.RegisterInstance(new GtwyFamilyService()).As<IFamilyService>();
		    builder.RegisterInstance(new SettingsService()).As<ISettingsService>();
		    builder.RegisterInstance(new GtwyPersonalHealthDeviceService()).As<IPersonalHealthDeviceService>();
		    builder.RegisterInstance(new GtwyIowaRecommendedLinkService()).As<IIowaRecommendedLinkService>();
            builder.RegisterInstance(new GtwyGlobalIntelligenceContentService()).As<IGlobalIntelligenceContentService>();
            builder.RegisterInstance(new GtwyATTIntlAccessCodesService()).As<IATTIntlAccessCodesService>();
            builder.RegisterInstance(new GtwyMomsOnTheMoveService()).As<IMomsOnTheMoveService>();
		    builder.RegisterInstance(new GtwyPillColorService()).As<IPillColorService>();
            builder.RegisterInstance(new GtwyPillShapeService()).As<IPillShapeService>();
		    builder.RegisterInstance(new GtwyPillInfoService()).As<IPillInfoService>();
            // This is the second GtwyGlobalPostLocationUpdates registration for
            // IGlobalLocationUpdateService. As the later one, it is the instance that Resolve
            // returns.
            builder.RegisterInstance(new GtwyGlobalPostLocationUpdates()).As<IGlobalLocationUpdateService>();
            builder.RegisterInstance(new FakeMemberInfoService()).As<IMemberInfoService>();

		    builder.RegisterInstance(new GtwyHealthInformationService()).As<IHealthInformationService>();
            builder.RegisterInstance(new GtwyGapsInCareService()).As<IGtwyGapsInCareService>();
		    builder.RegisterInstance(new GtwyEvidenceOfCoverageService()).As<IEvidenceOfCoverageService>();

            // Registered after the keyed ISSOService delegate above, this plain registration is
            // the one a normal Resolve returns. ISSOService therefore bypasses the per-user key
            // selection unless this line is moved or removed.
            builder.RegisterInstance(new GtwySSOService()).As<ISSOService>();
            builder.RegisterInstance(new GtwyDependentsService()).As<IDependentsService>();
            builder.RegisterInstance(new GtwyChangeMyPCPService()).As<IChangeMyPCP>();
            builder.RegisterInstance(new GtwyUnreadAlertsCountService()).As<IGlobalUnreadAlertsService>();
            builder.RegisterInstance(new GtwyClaimsReimbursementService()).As<IClaimsReimbursementService>();
            builder.RegisterInstance(new GtwyFaxService()).As<IFaxService>();
            // The delegate and SingleInstance together build the URI once, on first resolve, from
            // EnvManager's HCCE URL plus the login path. UriKind.Absolute makes construction throw
            // if that base URL is not absolute.
            builder.Register<HealthcareCostEstimatorLoginService>(c => new HealthcareCostEstimatorLoginService(
                new Uri(EnvManager.Instance.HCCEUrl() + "/siteminderagent/forms/login.fcc", UriKind.Absolute))).As<IHealthcareCostEstimatorLoginService>().SingleInstance();
             
            builder.RegisterInstance(new GtwyManagedPreferenceService()).As<IManagedPreferenceService>();
            builder.RegisterInstance(new GtwyNewAppMessageService()).As<INewAppMessageService>();
            builder.RegisterInstance(new GtwyMotionService()).As<IMotionService>();

		    builder.RegisterInstance(new GenesisChatService()).As<IGenesisChatService>();
		    // IHRService also has only a Gateway key in this class, so the selecting delegate
		    // needs GetServiceType to return Gateway.
		    builder.RegisterInstance(new GtwyHealthInfoRecordService()).Keyed<IHRService>(ServiceType.Gateway);
		    builder.Register<IHRService>(c => c.ResolveKeyed<IHRService>(GetServiceType())).As<IHRService>();

			// Adds the UserType-keyed filter strategies and the factory that picks among them.
			RegistryProviderSearchStrategies (builder);
		}

        /// <summary>
        /// Not used when going through BuildContainerLogin method
        /// </summary>
        protected virtual void RegisterDependencies_Demo(ContainerBuilder builder)
        {
            // Same key-and-delegate layout as RegisterDependencies, with fakes under the Gateway
            // key for several services. The Dorlezo keys still come from
            // RegisterDorlezoDependencies, so a Dorlezo user gets Dorlezo services for claims,
            // member plan, provider search, contact us, push notifications and financial.
            RegisterDorlezoDependencies(builder);
            builder.RegisterInstance(new GtwyGlobalPostLocationUpdates()).As<IGlobalLocationUpdateService>();
            builder.RegisterInstance(new FakeClaimService()).Keyed<IClaimService>(ServiceType.Gateway);
            builder.Register<IClaimService>(c => c.ResolveKeyed<IClaimService>(
                GetServiceType())).As<IClaimService>();
			// Unlike the regular path, unread alerts and dependents are keyed here. They have no
			// Dorlezo key, so they resolve only for Gateway users.
			builder.RegisterInstance(new GtwyUnreadAlertsCountService()).Keyed<IGlobalUnreadAlertsService>(ServiceType.Gateway);
            builder.Register<IGlobalUnreadAlertsService>(c => c.ResolveKeyed<IGlobalUnreadAlertsService>(
                GetServiceType())).As<IGlobalUnreadAlertsService>();

            builder.RegisterInstance(new GtwyDependentsService()).Keyed<IDependentsService>(ServiceType.Gateway);
            builder.Register<IDependentsService>(c => c.ResolveKeyed<IDependentsService>(
                GetServiceType())).As<IDependentsService>();

            // NOTE: Cost care estimate has been deprecated in favor of the Healthcare Cost Estimator
            builder.RegisterInstance(new GtwyEstimateCareCostService()).Keyed<IEstimateCareCostService>(ServiceType.Gateway);
            builder.Register<IEstimateCareCostService>(c => c.ResolveKeyed<IEstimateCareCostService>(
                GetServiceType())).As<IEstimateCareCostService>();

            builder.RegisterInstance(new FakeMemberPlanService()).Keyed<IMemberPlanService>(ServiceType.Gateway);
            builder.Register<IMemberPlanService>(c => c.ResolveKeyed<IMemberPlanService>(
                GetServiceType())).As<IMemberPlanService>();

            builder.RegisterInstance(new Services.Fakes.FakeProviderSearchService()).Keyed<IProviderSearchService>(ServiceType.Gateway);
            builder.Register<IProviderSearchService>(c => c.ResolveKeyed<IProviderSearchService>(
                GetServiceType())).As<IProviderSearchService>();

            builder.RegisterInstance(new GtwyLogoutService()).Keyed<ILogoutService>(ServiceType.Gateway);
            builder.Register<ILogoutService>(c => c.ResolveKeyed<ILogoutService>(
                GetServiceType())).As<ILogoutService>();
        
            builder.RegisterInstance(new GtwyEasyConnectService()).Keyed<IEasyConnectService>(ServiceType.Gateway);
            builder.Register<IEasyConnectService>(c => c.ResolveKeyed<IEasyConnectService>(
                    GetServiceType())).As<IEasyConnectService>();
         
            builder.RegisterInstance(new GtwyPushNotificationService()).Keyed<IPushNotificationService>(ServiceType.Gateway);
            builder.Register<IPushNotificationService>(c => c.ResolveKeyed<IPushNotificationService>(
                GetServiceType())).As<IPushNotificationService>();

            builder.RegisterInstance(new Services.Fakes.FakeContactUsConfigurationService()).Keyed<IContactUsService>(ServiceType.Gateway);
            builder.Register<IContactUsService>(c => c.ResolveKeyed<IContactUsService>(
                GetServiceType())).As<IContactUsService>();
            
            builder.RegisterInstance(new FakeSSOService()).Keyed<ISSOService>(ServiceType.Gateway);
            builder.Register<ISSOService>(c => c.ResolveKeyed<ISSOService>(
                GetServiceType())).As<ISSOService>();

            builder.RegisterInstance(new FakeFinancialService()).Keyed<IFinancialService>(ServiceType.Gateway);
            builder.Register<IFinancialService>(c => c.ResolveKeyed<IFinancialService>(
                GetServiceType())).As<IFinancialService>();

		    // The Gateway key holds the fake health record service, and there is no Dorlezo key,
		    // so this delegate works only while GetServiceType returns Gateway.
		    builder.RegisterInstance(new Services.Fakes.FakeHealthInfoRecordService()).Keyed<IHRService>(ServiceType.Gateway);
		    builder.Register<IHRService>(c => c.ResolveKeyed<IHRService>(
				    GetServiceType())).As<IHRService>();

            // The unkeyed fixed registrations mix fakes and Gateway implementations. The fakes
            // replace configuration, ID card, medicine cabinet and family data in demo builds.
            builder.RegisterInstance(new FakeConfigurationServiceEAndI()).As<IConfigurationService>();
            builder.RegisterInstance(new FakeIdCardService()).As<IIdCardService>();
            builder.RegisterInstance(new GtwyPharmacySearchService()).As<IPharmacySearchService>();
            builder.RegisterInstance(new FakeMedicineCabinetService()).As<IMedicineCabinetService>();
            builder.RegisterInstance(new GtwyDrugEstimateService()).As<IDrugEstimateService>();
            builder.RegisterInstance(new FakeFamilyService()).As<IFamilyService>();
            builder.RegisterInstance(new SettingsService()).As<ISettingsService>();
            builder.RegisterInstance(new GtwyPersonalHealthDeviceService()).As<IPersonalHealthDeviceService>();
            builder.RegisterInstance(new GtwyIowaRecommendedLinkService()).As<IIowaRecommendedLinkService>();
            builder.RegisterInstance(new GtwyGlobalIntelligenceContentService()).As<IGlobalIntelligenceContentService>();
            builder.RegisterInstance(new GtwyATTIntlAccessCodesService()).As<IATTIntlAccessCodesService>();
            builder.RegisterInstance(new GtwyMomsOnTheMoveService()).As<IMomsOnTheMoveService>();
            builder.RegisterInstance(new GtwyPillColorService()).As<IPillColorService>();
            builder.RegisterInstance(new GtwyPillShapeService()).As<IPillShapeService>();
            builder.RegisterInstance(new GtwyPillInfoService()).As<IPillInfoService>();
            builder.RegisterInstance(new GtwyGlobalPostLocationUpdates()).As<IGlobalLocationUpdateService>();
            builder.RegisterInstance(new FakeMemberInfoService()).As<IMemberInfoService>();
		    
		    builder.RegisterInstance(new GtwyHealthInformationService()).As<IHealthInformationService>();
            builder.RegisterInstance(new GtwyGapsInCareService()).As<IGtwyGapsInCareService>();
		    builder.RegisterInstance(new GtwyEvidenceOfCoverageService()).As<IEvidenceOfCoverageService>();

            // As in the regular path, this later plain ISSOService registration takes precedence
            // over the FakeSSOService delegate above for a normal Resolve.
            builder.RegisterInstance(new GtwySSOService()).As<ISSOService>();
            // Uses the compile-time URLConstants value instead of EnvManager, so the demo login
            // URI does not depend on environment initialisation. It is still built once, on first
            // resolve.
            builder.Register<HealthcareCostEstimatorLoginService>(c => new HealthcareCostEstimatorLoginService(
                new Uri(URLConstants.HCCE_URL + "/siteminderagent/forms/login.fcc", UriKind.Absolute))).As<IHealthcareCostEstimatorLoginService>().SingleInstance();
             
            builder.RegisterInstance(new GtwyNewAppMessageService()).As<INewAppMessageService>();
            builder.RegisterInstance(new GtwyMotionService()).As<IMotionService>();

            RegistryProviderSearchStrategies (builder);
        }

		static ServiceType GetServiceType ()
		{
			// Reads the shared user on every call, so a selecting delegate resolved after login
			// can pick a different key than one resolved before. A null User fails the type test
			// and yields Gateway.
			if (Configuration.SharedConfiguration.User is DorlezoConfigurationUser) {
				return ServiceType.Dorlezo;
			} else {
				return ServiceType.Gateway;
			}
		}

		void RegisterDorlezoDependencies (ContainerBuilder builder)
		{
			// The API config, clients and mappers are container-wide singletons. Autofac builds
			// each one through its constructor, taking dependencies from this container, so every
			// Dorlezo service resolved later shares them.
			builder.RegisterType<DorlezoProductionApiConfig> ().As<IDorlezoApiConfig> ().SingleInstance ();

			builder.RegisterType<DorlezoClaimsApiClient> ().As<IDorlezoClaimsApiClient> ().SingleInstance ();
			builder.RegisterType<DorlezoBenefitAmountApiClient> ().As<IDorlezoBenefitAmountApiClient> ().SingleInstance ();
			builder.RegisterType<DorlezoProviderSearchApiClient> ().As<IDorlezoProviderSearchApiClient> ().SingleInstance();

			builder.RegisterType<DorlezoUserMapper> ().As<IDorlezoUserMapper> ().SingleInstance ();
			builder.RegisterType<DorlezoClaimMapper> ().As<IDorlezoClaimMapper> ().SingleInstance ();
			builder.RegisterType<DorlezoMemberPlanDeductibleMapper> ().As<IDorlezoMemberPlanDeductibleMapper> ().SingleInstance ();
			builder.RegisterType<DorlezoProviderMapper> ().As<IDorlezoProviderMapper> ().SingleInstance ();

			// One registration serves two roles. With SingleInstance, the IDorlezoLoginService and
			// the Dorlezo-keyed ILogoutService are the same object.
			builder.RegisterType<DorlezoLoginService> ().As<IDorlezoLoginService> ().Keyed<ILogoutService>(ServiceType.Dorlezo).SingleInstance ();
			builder.RegisterType<DorlezoConfigurationService> ().As<IDorlezoConfigurationService> ().SingleInstance ();

			// These keyed services have no SingleInstance, so each resolve through the selecting
			// delegates constructs a new one, injected with the singletons above.
			builder.RegisterType<DorlezoClaimsService> ().Keyed<IClaimService> (ServiceType.Dorlezo);
            builder.RegisterType<DorlezoMemberPlanService>().Keyed<IMemberPlanService>(ServiceType.Dorlezo);
			builder.RegisterType<DorlezoProviderSearchService> ().Keyed<IProviderSearchService> (ServiceType.Dorlezo);
			builder.RegisterType<DorlezoContactUsConfigurationService> ().Keyed<IContactUsService> (ServiceType.Dorlezo);
        
            builder.RegisterType<DorlezoPushNotificationService>().Keyed<IPushNotificationService> (ServiceType.Dorlezo);
			builder.RegisterType<DorlezoFinancialService> ().Keyed<IFinancialService> (ServiceType.Dorlezo);
		}

        /// <summary>
        /// Used in all apps where you need to check BSC before login.
        /// If you need to know whether or not you are using branded assets, use EnvManager.SharedEnvManager.Init (useEnvSetting, fileSelected)
        /// </summary>
        protected virtual void RegisterDepenciesAtLogin(ContainerBuilder builder, ConfigurationMode configurationMode)
        {
        }

        /// <summary>
        /// fileSelected is the BSC name as a string, minus the branded prefix and the bsc suffix
        /// Example: as string is Branded_BSC_1.bsc, send in "1" as the fileSelected
        /// </summary>
        protected virtual void RegisterDepenciesAtLogin(ContainerBuilder builder, ConfigurationMode configurationMode, string fileSelected)
        {
        }

		void RegistryProviderSearchStrategies (ContainerBuilder builder)
		{
			// Each strategy is keyed by UserType and shared as a singleton within the container.
			builder.RegisterType<DorlezoFilterStrategy> ().Keyed<IFilterStrategy> (UserType.LegacyDorlezo).SingleInstance();
			// A single SingleInstance registration under three keys means Standard, Dorlezo and
			// DORDEDEXWest all receive the same StandardFilterStrategy object.
			builder.RegisterType<StandardFilterStrategy> ().Keyed<IFilterStrategy> (UserType.Standard)
                                                           .Keyed<IFilterStrategy> (UserType.Dorlezo)
				                                           .Keyed<IFilterStrategy> (UserType.DORDEDEXWest).SingleInstance();
			builder.RegisterType<GlobalFilterStrategy> ().Keyed<IFilterStrategy> (UserType.Global).SingleInstance();
			builder.RegisterType<CandSFilterStrategy> ().Keyed<IFilterStrategy> (UserType.CandS).SingleInstance();

			// Gives consumers a Func that maps a UserType to its strategy. For example,
			// UserType.LegacyDorlezo returns the DorlezoFilterStrategy and UserType.Dorlezo
			// returns the shared StandardFilterStrategy. A UserType without a key makes
			// ResolveKeyed throw.
			builder.Register<Func<UserType, IFilterStrategy>> (c => {
				// The context passed to a registration delegate is only valid during that resolve.
				// Resolving IComponentContext from it gives an object the returned lambda can
				// safely capture and call later.
				var context = c.Resolve<IComponentContext> ();
				return userType => context.ResolveKeyed<IFilterStrategy> (userType);
			});
		}
	}
}
