using System.Linq;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Rx order history as the member reaches it (tests/data/rx): the dashboard's prescriptions card -> the medicine
    // cabinet lists the member's orders and requests (medicinecabinet/orderhistory) under the prescriptions -> an
    // order opens its detail with its medications and their amounts; back returns to the cabinet.
    [Collection("App")]
    public class RxOrderHistoryTests
    {
        static string[] Texts(MemberSession s, string listId, int id) => s.Host.OnUi(() =>
        {
            var list = (ViewGroup)s.Host.Find(listId);
            return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(id)).Where(t => t != null && t.Visibility == ViewStates.Visible).Select(t => t.Text).ToArray();
        });

        [Fact]
        public void MedicineCabinetListsOrdersAndOpensAnOrdersDetail()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("rx")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("View My Medicine Cabinet") != null), host.Screen());
                session.OpenMedicineCabinet();
                Assert.True(host.WaitFor(() => host.Top is MedicationDrawerActivity && host.Find("orderNumber") != null), host.Screen());
                Assert.Equal(new[] { "Order Number: RX-88377", "Order Number: RX-88121", "Request Number: RQ-5120" }, Texts(session, "rxOrdersListView", Resource.Id.orderNumber));
                Assert.Equal(new[] { "In Process", "Shipped", "Request in Process" }, Texts(session, "rxOrdersListView", Resource.Id.orderStatus));

                host.Tap("Order Number: RX-88377");
                Assert.True(host.WaitFor(() => host.Find("orderDetailNumber") != null), host.Screen());
                Assert.Equal("Order Number: RX-88377", ((TextView)host.Find("orderDetailNumber")).Text);
                Assert.Equal(new[] { "LISINOPRIL 10 MG TABLET", "METFORMIN 500 MG TABLET" }, Texts(session, "orderDetailList", Resource.Id.medNameValue));
                Assert.Equal(new[] { "$4.50", "$10.00" }, Texts(session, "orderDetailList", Resource.Id.medAmountValue));

                host.Back();
                Assert.True(host.WaitFor(() => host.Find("rxOrdersListView") != null && host.Find("orderDetailNumber") == null), host.Screen());
                Assert.Empty(host.Crashes);
            }
        }
    }
}
