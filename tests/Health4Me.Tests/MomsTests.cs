using System.Text;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Moms on the Move: the dashboard's Moms on the Move card (feature MomsOnTheMove) opens the order history of the
    // gateway's pharmacy/momsonthemove/orderhistory document, in month sections, newest first; an order opens its details.
    // A new order (mom, her address, the baby's address, the kits) is posted (momsonthemove/order: a reply document) and
    // its confirmation number goes to the payment page as the ticket number.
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

        [Fact]
        public void ANewOrderGoesToPaymentWithItsConfirmationNumber()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("viewMomsButton") != null), host.Screen());
                host.Tap("viewMomsButton");
                Assert.True(host.WaitFor(() => host.Find("createOrderButton") != null), host.Screen());
                host.Tap("createOrderButton");
                host.Tap("create_MomsButton");
                Assert.True(host.WaitFor(() => host.Find("FirstNameEditText") != null), host.Screen());
                host.Type("FirstNameEditText", "Avery");
                host.Type("LastNameEditText", "Quinn");
                host.Type("PhoneNumberEditText", "6125550188");
                host.Type("EmailEditText", "avery.quinn@example.com");
                host.Tap("nextMomsButton");
                Assert.True(host.WaitFor(() => host.Top is MomsOntheMoveCreateMomActivity), host.Screen());
                void Address(string line1, string city, string state, string zip)
                {
                    host.Type("address1", line1);
                    host.Type("city", city);
                    host.Type("state", state);
                    host.Type("zip", zip);
                }
                Address("418 Hennepin Ave", "Minneapolis", "MN", "55401");
                host.Tap("nextMomsButton");
                Assert.True(host.WaitFor(() => host.Top is MomsOnTheMoveCreateBabyActivity), host.Screen());
                Address("1200 17th St", "Denver", "CO", "80202");
                host.Tap("nextBabyButton");
                Assert.True(host.WaitFor(() => host.Find("quantity") != null), host.Screen());
                host.Type("quantity", "2");
                host.Tap("nextButton");

                Assert.True(host.WaitFor(() => host.Top is MomsECommerceWebViewActivity && ((WebView)host.Find("webView"))?.PostData != null), host.Screen());
                var posted = Encoding.UTF8.GetString(((WebView)host.Find("webView")).PostData);
                Assert.StartsWith("amount=25&ticketno=MOM-21102&", posted);
                Assert.Empty(host.Crashes);
            }
        }
    }
}
