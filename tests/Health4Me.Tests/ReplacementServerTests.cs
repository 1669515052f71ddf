using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier;
using CrossCarrier.Enums;
using CrossCarrier.HSID;
using CrossCarrier.Services;
using Health4Me.Server;
using Xunit;

namespace Health4Me.Tests
{
    // Needs stubs/Server/env.sh sourced before `dotnet test` (proxy and trust settings that point the app's hosts here).
    [Collection("App")]
    public class ReplacementServerTests
    {
        static string NewDataFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "h4m-data-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public async Task GatewayContactUsServiceParsesTheDocumentTheReplacementHolds()
        {
            Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("HTTPS_PROXY")), "source stubs/Server/env.sh first");
            CrossCarrier.DataHolder.DataHolder.Instance.appEnvironment = "STAGE";
            Hsid.Instance.accessToken = "test-token";
            var url = new Uri(EnvManager.Instance.GetGatewayUrlForPath(URLConstants.GET_CONTACT_US));
            var data = NewDataFolder();
            var file = Path.Combine(data, url.Host + url.PathAndQuery + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "{\"contactUs\":[{\"name\":\"nurseLine\",\"displayName\":\"Talk with a nurse\",\"number\":\"1-800-555-0199\","
                + "\"contactType\":\"direct\",\"chatAvailability\":true,\"clickToChatTopicsList\":[\"Claims\",\"Benefits\"]}]}");
            try
            {
                using (ReplacementServer.Start(data, ReplacementServer.DefaultPort()))
                {
                    var response = await new GtwyContactUsService().GetContactUsConfiguration(ConfigurationMode.GE, CancellationToken.None);

                    Assert.Equal(ServiceResponseStatus.Success, response.Status);
                    var contact = Assert.Single(response.Data);
                    Assert.Equal("Talk with a nurse", contact.DisplayName);
                    Assert.Equal("1-800-555-0199", contact.PhoneNumber);
                    Assert.True(contact.chatAvailability);
                    Assert.Equal(new[] { "Claims", "Benefits" }, contact.ClickToChatTopicsList);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }
    }
}
