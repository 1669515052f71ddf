using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Ask Mayo symptom checker: the Search tab's "Symptom Search" card opens AMActivity, whose first template lists the
    // common symptoms of the gateway's jaltevex/symptoms document; a symptom leads to the member selection
    // (Myself, the member's dependents of member/dependents, Other/Anonymous); Other/Anonymous asks age and gender.
    [Collection("App")]
    public class AskMayoTests
    {
        [Fact]
        public void SymptomSearchListsTheCommonSymptomsAndAsksWhoItIsFor()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                var crashes = host.Crashes.Count;

                Assert.True(host.Tap("Search"));
                Assert.True(host.WaitFor(() => host.Find("Symptom Search") != null), host.Screen());
                Assert.True(host.Tap("Symptom Search"));
                Assert.True(host.WaitFor(() => host.Top is AMActivity && host.Find("Headache") != null), host.Screen());
                var symptoms = host.Screen();
                Assert.True(symptoms.IndexOf("\"Cough\"") < symptoms.IndexOf("\"Headache\""), symptoms);
                Assert.Null(host.Find("Ankle pain"));          // a search-only symptom is not among the common ones
                Assert.Null(host.Find("askmayo_container_next_button"));

                Assert.True(host.Tap("Headache"));
                Assert.True(host.WaitFor(() => host.Find("Rowan Quinn") != null), host.Screen());
                Assert.NotNull(host.Find("Myself"));
                Assert.NotNull(host.Find("Other/Anonymous"));
                Assert.Equal("Headache", ((TextView)host.Find("content_search_edit_text")).Text);
                var next = (Button)host.Find("askmayo_container_next_button");
                Assert.False(next.Enabled);

                Assert.True(host.Tap("Other/Anonymous"));
                Assert.True(next.Enabled);
                Assert.True(host.Tap("askmayo_container_next_button"));
                Assert.True(host.WaitFor(() => host.Find("amtemplateAgeEditText") != null), host.Screen());
                Assert.NotNull(host.Find("Male"));
                Assert.False(next.Enabled);
                host.Type("amtemplateAgeEditText", "200");
                Assert.False(next.Enabled);
                host.Type("amtemplateAgeEditText", "34");
                Assert.True(next.Enabled);
                Assert.Equal(crashes, host.Crashes.Count);
            }
        }
    }
}
