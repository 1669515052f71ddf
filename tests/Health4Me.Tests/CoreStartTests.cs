using CrossCarrier;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using Xunit;

namespace Health4Me.Tests
{
    public class CoreStartTests
    {
        [Fact]
        public void AppInitBuildsTheContainerAndResolvesTheServicesTheAppUses()
        {
            CrossCarrier.DataHolder.DataHolder.Instance.appEnvironment = AppSetup.BUILD_ENVIRONMENT;
            Configuration.SharedConfiguration = new Configuration();   // a member signed in through the gateway

            App.Init(new AppSetup());

            Assert.IsType<GtwyClaimService>(App.Resolve<IClaimService>());
            Assert.IsType<GtwyContactUsService>(App.Resolve<IContactUsService>());
            Assert.IsType<GtwyConfigurationService>(App.Resolve<IConfigurationService>());
            Assert.IsType<GtwyMemberPlanService>(App.Resolve<IMemberPlanService>());
            Assert.IsType<GtwyMedicineCabinetService>(App.Resolve<IMedicineCabinetService>());
            Assert.IsType<GtwyIdCardService>(App.Resolve<IIdCardService>());
            Assert.IsType<GtwyDependentsService>(App.Resolve<IDependentsService>());
            Assert.IsType<GtwyFaxService>(App.Resolve<IFaxService>());
            Assert.IsType<GtwyHealthInfoRecordService>(App.Resolve<IHRService>());
            Assert.NotNull(App.Resolve<IHealthcareCostEstimatorLoginService>());
        }
    }
}
