using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Ask Mayo symptom checker: the Search tab's "Symptom Search" card opens AMActivity, whose first template lists the
    // common symptoms of the gateway's jaltevex/symptoms document; a symptom leads to the member selection
    // (Myself, the member's dependents of member/dependents, Other/Anonymous); Other/Anonymous asks age and gender.
    // Then the gateway's workbox (POST jaltevex/workbox, workbox/next, workbox/previous: reply documents) asks the
    // questions and ends in recommendations.
    [Collection("App")]
    public class AskMayoTests
    {
        // Signed in, the Search tab's Symptom Search: the common symptoms on screen
        static void OpenSymptomSearch(Health4Me.Host.AndroidHost host)
        {
            host.Press("Don't Allow");
            Assert.True(host.Tap("Search"));
            Assert.True(host.WaitFor(() => host.Find("Symptom Search") != null), host.Screen());
            Assert.True(host.Tap("Symptom Search"));
            Assert.True(host.WaitFor(() => host.Top is AMActivity && host.Find("Headache") != null), host.Screen());
        }

        [Fact]
        public void SymptomSearchListsTheCommonSymptomsAndAsksWhoItIsFor()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                var crashes = host.Crashes.Count;
                OpenSymptomSearch(host);
                var symptoms = host.Screen();
                Assert.True(symptoms.IndexOf("\"Cough\"") < symptoms.IndexOf("\"Headache\""), symptoms);
                Assert.Null(host.Find("Ankle pain"));          // a search-only symptom is not among the common ones
                Assert.Null(host.Find("askmayo_container_next_button"));

                host.Type("content_search_edit_text", "ankle");
                Assert.True(host.Tap("Ankle pain"));          // the search's suggestion
                Assert.True(host.WaitFor(() => host.Find("Rowan Quinn") != null), host.Screen());
                Assert.NotNull(host.Find("Myself"));
                Assert.NotNull(host.Find("Other/Anonymous"));
                Assert.Equal("Ankle pain", ((TextView)host.Find("content_search_edit_text")).Text);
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

                host.Tap("askmayo_container_previous_button");   // back before any question: who it is for, then the symptoms
                Assert.True(host.WaitFor(() => host.Find("Other/Anonymous") != null), host.Screen());
                host.Tap("askmayo_container_previous_button");
                Assert.True(host.WaitFor(() => host.Find("Headache") != null), host.Screen());
                Assert.Equal(crashes, host.Crashes.Count);
            }
        }

        [Fact]
        public void TheMembersAnswersLeadToARecommendationAndBack()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                var crashes = host.Crashes.Count;
                OpenSymptomSearch(host);
                host.Tap("Headache");
                Assert.True(host.WaitFor(() => host.Find("Myself") != null), host.Screen());
                host.Tap("Myself");
                host.Tap("askmayo_container_next_button");

                Assert.True(host.WaitFor(() => host.Find("How long have you had this headache?") != null), host.Screen());
                var next = (Button)host.Find("askmayo_container_next_button");
                Assert.False(next.Enabled);
                host.Tap("1 to 7 days");
                Assert.True(next.Enabled);
                host.Tap("askmayo_container_next_button");
                Assert.True(host.WaitFor(() => host.Find("headerText") != null), host.Screen());
                Assert.Equal("See a doctor within 1 to 2 days", ((TextView)host.Find("headerText")).Text);
                Assert.Equal("Start Over", next.Text);    // the last recommendation

                host.Tap("askmayo_container_previous_button");
                Assert.True(host.WaitFor(() => host.Find("How long have you had this headache?") != null), host.Screen());
                host.Tap("More than a week");   // an endpoint with no rank, and none ranked, is the recommendation too
                host.Tap("askmayo_container_next_button");
                Assert.True(host.WaitFor(() => (host.Find("headerText") as TextView)?.Text == "Call your doctor's office"), host.Screen());
                Assert.Equal(crashes, host.Crashes.Count);
            }
        }
    }
}
