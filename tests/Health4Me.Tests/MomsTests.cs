using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Moms on the Move: the dashboard's Moms on the Move card (feature MomsOnTheMove) opens the order history of the
    // gateway's pharmacy/momsonthemove/orderhistory document, in month sections, newest first; an order opens its details.
    [Collection("App")]
    public class MomsTests
    {
        [Fact]
        public void DashboardCardOpensTheMembersOrderHistoryAndAnOrder()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                var crashes = host.Crashes.Count;

                Assert.True(host.WaitFor(() => host.Find("viewMomsButton") != null), host.Screen());
                Assert.True(host.Tap("viewMomsButton"));
                Assert.True(host.WaitFor(() => host.Top is MomsOnTheMoveOrdersActivity && host.Find("Order #MOM-20417") != null), host.Screen());
                var history = host.Screen();
                string[] inOrder = { "\"November 2026\"", "\"Order #MOM-20988\"", "\"Shipped\"", "\"October 2026\"", "\"Order #MOM-20630\"", "\"Order #MOM-20417\"" };
                for (int i = 1; i < inOrder.Length; i++)
                    Assert.True(history.IndexOf(inOrder[i - 1]) >= 0 && history.IndexOf(inOrder[i - 1]) < history.IndexOf(inOrder[i]), history);
                Assert.Null(host.Find("orderHistoryLoadingErrorTextView"));

                Assert.True(host.Tap("Order #MOM-20630"));
                Assert.True(host.WaitFor(() => host.Top is MomsOnTheMoveOrdersDetailActivity && host.Find("Order #MOM-20630") != null), host.Screen());
                Assert.Equal("Order Delivered", ((TextView)host.Find("order_status")).Text);
                Assert.Equal("Expected Delivery Oct 28th, 2026", ((TextView)host.Find("order_date")).Text);
                Assert.Equal("2 Breast Milk Kits @ $12.50", ((TextView)host.Find("order_amount")).Text);
                Assert.NotNull(host.Find("1Z999AA10123456784"));
                Assert.NotNull(host.Find("Minneapolis , MN 55401"));
                Assert.NotNull(host.Find("Denver , CO 80202"));
                Assert.Null(host.Find("orderLoadingErrorTextView"));
                Assert.Equal(crashes, host.Crashes.Count);
            }
        }
    }
}
