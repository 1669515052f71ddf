using System.Linq;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // The pill identifier as the member reaches it (tests/data/rx, whose configuration has the PillId feature): the
    // medicine cabinet's "Pill Identifier" -> a colour and a shape from the gateway's lists and an imprint -> Search
    // shows the pills the gateway finds for them (pharmacy/pills/pillinfo).
    [Collection("App")]
    public class PillIdentifierTests
    {
        [Fact]
        public void SearchByColourShapeAndImprintShowsTheMatchingPills()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("rx")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("View My Medicine Cabinet") != null), host.Screen());
                host.Tap("View My Medicine Cabinet");
                Assert.True(host.WaitFor(() => host.Find("pillIdentifierButton") != null), host.Screen());
                host.Tap("pillIdentifierButton");
                Assert.True(host.WaitFor(() => host.Top is PillIdentifierActivity && host.Find("PillColorTextView") != null), host.Screen());

                host.Tap("PillColorTextView");
                Assert.True(host.WaitFor(() => host.Find("Pink") != null), host.Screen());
                host.Tap("Pink");
                host.Tap("PillShapeTextView");
                Assert.True(host.WaitFor(() => host.Find("Round") != null), host.Screen());
                host.Tap("Round");
                host.Type("ImprintEditText", "W");
                Assert.True(host.OnUi(() => host.Find("PillSearchButton").Enabled), host.Screen());

                host.Tap("PillSearchButton");
                Assert.True(host.WaitFor(() => host.Top is PillResultsActivity && host.Find("pillInfoDescriptionTextView") != null), host.Screen());
                var descriptions = host.OnUi(() =>
                {
                    var list = (ViewGroup)host.Find("PillIdentifierRecyclerView");
                    return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(Resource.Id.pillInfoDescriptionTextView).Text).ToArray();
                });
                Assert.Equal(new[] { "Pink, round, scored tablet imprinted W 904", "Pink, round tablet imprinted W 904 (alternate supplier)" }, descriptions);
                Assert.Empty(host.Crashes);
            }
        }
    }
}
