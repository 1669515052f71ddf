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

        // A new order: the mother's details (each field required), her address, the baby's, the number of kits -> the order
        // POSTed (the gateway's reply gives its number) -> the payment page; when the page has gone to its "approved"
        // address, leaving it opens the thank-you page with the order.
        [Fact]
        public void NewOrderPaidOnThePaymentPageEndsOnTheThankYouPage()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("viewMomsButton") != null), host.Screen());
                host.Tap("viewMomsButton");
                Assert.True(host.WaitFor(() => host.Top is MomsOnTheMoveOrdersActivity), host.Screen());
                host.Tap("createOrderButton");
                host.Tap("create_MomsButton");
                host.Tap("nextMomsButton");
                Assert.Contains("#FirstNameEditText \"\" (hint: Jane) (error: Required field.)", host.Screen());
                foreach (var field in new[] { "FirstNameEditText Avery", "LastNameEditText Quinn", "PhoneNumberEditText 6125550123", "EmailEditText avery.quinn@example.com",
                    "nextMomsButton", "address1 210 Nicollet Mall", "city Minneapolis", "state MN", "zip 55401", "nextMomsButton",
                    "address1 1600 Glenarm Place", "city Denver", "state CO", "zip 80202", "nextBabyButton", "quantity 2", "nextButton" })
                {
                    int sp = field.IndexOf(' ');
                    Assert.True(sp < 0 ? host.Tap(field) : host.Type(field.Substring(0, sp), field.Substring(sp + 1)), field + "\n" + host.Screen());
                }

                Assert.True(host.WaitFor(() => host.Top is MomsECommerceWebViewActivity), host.Screen());
                var page = (WebView)host.Find("webView");
                Assert.Equal("https://mom.trustcommerce.com/trustcommerce_payment/index.php", page.Url);
                Assert.StartsWith("amount=25&ticketno=MOM-21055&", Encoding.UTF8.GetString(page.PostData));
                Assert.True(host.Go("https://mom.trustcommerce.com/trustcommerce_payment/approved.php?ticketno=MOM-21055"));
                Assert.Contains("(page: https://mom.trustcommerce.com/trustcommerce_payment/approved.php?ticketno=MOM-21055)", host.Screen());

                host.Back();
                Assert.True(host.WaitFor(() => host.Top is MomsOnTheMoveThankYouActivity), host.Screen());
                Assert.Equal("Order #MOM-21055", ((TextView)host.Find("order_number_text_view")).Text);
                Assert.Equal("2 Breast Milk Kits @ $12.50", ((TextView)host.Find("order_quantity_text_view")).Text);   // the configuration's price a kit, with its cents
                Assert.Equal("Minneapolis, MN 55401", ((TextView)host.Find("mothers_city_state_zip")).Text);
                Assert.Equal("1600 Glenarm Place", ((TextView)host.Find("babys_address_line_1_text_view")).Text);
                Assert.Empty(host.Crashes);
            }
        }
    }
}
