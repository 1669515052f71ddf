using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Coverage information cards: a global member's vision information (tests/data/global-vision) and a C&S member's
    // Evidence of Coverage, listed from the gateway's coverage/evidenceofcoverage document (tests/data/cands-eoc).
    [Collection("App")]
    public class CoverageInfoTests
    {
        [Fact]
        public void AGlobalMembersVisionCardOpensTheVisionInformation()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("global-vision")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("visionMemberInfoCardView") != null), host.Screen());

                host.Tap("visionMemberInfoCardView");
                Assert.True(host.WaitFor(() => host.Top is VisionInfoActivity && host.Find("visionInfoContactUsButton") != null), host.Screen());
                Assert.Contains("www.visionportal.example", ((TextView)host.Find("visionInfoTextline1")).Text);
            }
        }

        [Fact]
        public void TheEvidenceOfCoverageCardListsThePlansDocuments()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("cands-eoc")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("Evidence Of Coverage") != null), host.Screen());

                host.Tap("Evidence Of Coverage");
                Assert.True(host.WaitFor(() => host.Top is CSHandbookActivity && host.Find("handbookLinkView") != null), host.Screen());
                var links = (LinearLayout)host.Find("fragmentHandbook_handbookContainer");
                Assert.Equal(2, host.OnUi(() => links.ChildCount));
                Assert.Equal("Community Plan Silver\u2122 (English)", ((TextView)host.Find("handbookLinkView")).Text);
            }
        }
    }
}
