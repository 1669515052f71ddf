using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using CrossCarrier.Localizations;
using Xunit;

namespace Health4Me.Tests
{
    // The medicine cabinet as the member reaches it: the dashboard's prescriptions card (counts from the gateway's
    // medicinecabinet/prescriptions document) -> "View My Medicine Cabinet" -> the prescriptions, each with the action its
    // status allows (R refill, N renew, none for a retail fill) -> one prescription's details; a refill goes through the
    // checkout (cards, addresses, shipping methods) to the order (POST medicinecabinet/rxplaceorder: a reply document) and
    // back to the cabinet.
    // Settings -> Billing and Shipping edits the member's cards and addresses (PUT rxpayment, rxshippingaddress: replies).
    [Collection("App")]
    public class PharmacyTests
    {
        static string Text(MemberSession s, string id) => ((TextView)s.Host.Find(id))?.Text;

        static bool Says(string key) => Dialog.Showing.Any(d => d.HostMessage == Localization.SharedLocalization.GetString(key));

        [Fact]
        public void DashboardCardOpensTheMembersPrescriptionsAndTheirDetails()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("rowPrescriptionOne") != null), host.Screen());
                Assert.Equal("1 Refill(s) Available", Text(session, "rowPrescriptionOne"));
                Assert.Equal("1 Renewal(s) Available", Text(session, "rowPrescriptionTwo"));

                session.OpenMedicineCabinet();
                Assert.True(host.WaitFor(() => host.Top is MedicationDrawerActivity && host.Find("MedicineNameValue") != null), host.Screen());
                var list = (ViewGroup)host.Find("drawer_list");
                var rows = host.OnUi(() => list.ChildCount);
                Assert.Equal(3, rows);
                string Row(int i, int id) => host.OnUi(() => { var v = list.GetChildAt(i).FindViewById<TextView>(id); return v.Visibility == ViewStates.Visible ? v.Text : null; });
                Assert.Equal(new[] { "LISINOPRIL 10 MG TABLET", "Ready to Refill", "Refill" },
                    new[] { Row(0, Resource.Id.MedicineNameValue), Row(0, Resource.Id.MedicationTypeDescription), Row(0, Resource.Id.medicineCheckoutBtn) });
                Assert.Equal(new[] { "ATORVASTATIN 20 MG TABLET", "Renew" }, new[] { Row(1, Resource.Id.MedicineNameValue), Row(1, Resource.Id.medicineCheckoutBtn) });
                Assert.Equal(new[] { "AMOXICILLIN 500 MG CAPSULE", null }, new[] { Row(2, Resource.Id.MedicineNameValue), Row(2, Resource.Id.medicineCheckoutBtn) });

                host.Tap("View");
                Assert.True(host.WaitFor(() => host.Find("med_name") != null), host.Screen());
                Assert.Equal("LISINOPRIL 10 MG TABLET", Text(session, "med_name"));
                Assert.Equal("7312204", Text(session, "Rx_value"));
                Assert.Equal("09/14/2026", Text(session, "MedicineCabinet_FilledDate_Value"));
                Assert.Equal("3", Text(session, "MedicineCabinet_RefillsLeft_Value"));
                Assert.Equal("OPTUMRX MAIL SERVICE", Text(session, "phrmcy_name"));
                Assert.Empty(host.Crashes);
            }
        }

        [Fact]
        public void ARefillIsOrderedAndTheConfirmationShowsTheOrderNumber()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("View My Medicine Cabinet") != null), host.Screen());
                session.OpenMedicineCabinet();
                Assert.True(host.WaitFor(() => host.Find("Refill") != null), host.Screen());
                host.Tap("Refill");
                Assert.Equal("Checkout (1)", Text(session, "checkoutButton"));
                host.Tap("View");   // the details and back: the refill is still in the cart, once
                Assert.True(host.WaitFor(() => host.Find("med_name") != null), host.Screen());
                host.Back();
                Assert.True(host.WaitFor(() => host.Find("Remove") != null), host.Screen());
                Assert.Equal("Checkout (1)", Text(session, "checkoutButton"));
                host.Tap("Renew");

                host.Tap("checkoutButton");
                host.Tap("iv_delete #2");   // the renewal's row deleted again: the refill's total remains
                host.Press("Yes");
                Assert.True(host.WaitFor(() => Text(session, "reorderTotalValue") == " $4.50"), host.Screen());
                host.Tap("medicationCheckoutPlaceOrderButton");
                Assert.True(host.WaitFor(() => Text(session, "checkoutPaymentMethodDigitsCardTextView") == "####-####-####-4242"), host.Screen());
                Assert.Equal("418 Hennepin Ave\nMinneapolis, MN 55401", Text(session, "checkoutShippingAddressValueTextView"));
                host.Tap("medicineCabinetPlaceOrderButton");

                Assert.True(host.WaitFor(() => host.Find("order_number_text_view") != null), host.Screen());
                Assert.EndsWith("#RX-4471209", Text(session, "order_number_text_view"));
                Assert.NotNull(host.Find("LISINOPRIL 10 MG TABLET"));

                // "Back to Medicine Cabinet" clears the checkout screens: the cabinet is made anew, once on the stack
                host.Tap("btn_medicine_cabinet_back_to_cabinet");
                Assert.True(host.WaitFor(() => host.Find("Refill") != null && host.Find("order_number_text_view") == null), host.Screen());
                Assert.Single(host.OnUi(() => Android.App.ActivityThread.Activities.OfType<MedicationDrawerActivity>().ToList()));
                Assert.Empty(host.Crashes);
            }
        }

        [Fact]
        public void AnEditedAddressAndCardAreSavedAndTheListsComeBack()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Settings");
                Assert.True(host.WaitFor(() => host.Find("settingspageBillingAndShippingLabel") != null), host.Screen());
                host.Tap("settingspageBillingAndShippingLabel");
                Assert.True(host.WaitFor(() => host.Find("####-####-####-4242") != null), host.Screen());

                host.Tap("418 Hennepin Ave\nMinneapolis, MN 55401");
                var second = "77 Lake St\nUnit 4\nSaint Paul, MN 55102";
                Assert.True(host.WaitFor(() => host.Find(second) != null), host.Screen());
                host.Tap(second);
                Assert.True(host.WaitFor(() => Text(session, "city_text") == "Saint Paul"), host.Screen());
                host.Type("second_add_shipping_method_label_hint", "Unit 5");
                host.Tap("SaveAddressButton");
                Assert.True(host.WaitFor(() => Says("Settings_BillingAndShippingCreditCards_Update_RxShipping_Address_Success_Message")), host.Screen());
                host.Press("OK");
                Assert.True(host.WaitFor(() => host.Top is BillingActivity && host.Find(second) != null), host.Screen());

                host.Back();
                Assert.True(host.WaitFor(() => host.Find("####-####-####-4242") != null), host.Screen());
                host.Tap("####-####-####-4242");
                Assert.True(host.WaitFor(() => host.Find("MASTERCARD ending in 5151") != null), host.Screen());
                host.Tap("VISA ending in 4242");
                Assert.True(host.WaitFor(() => Text(session, "cardExpiryValue") == "08/28"), host.Screen());
                host.Type("cardExpiryValue", "09/29");
                host.Type("cardSecurituCodeValue", "123");
                host.Tap("Save_Button");
                Assert.True(host.WaitFor(() => Says("Settings_BillingAndShippingCreditCards_Credit_Card_Updated_Text")), host.Screen());
                host.Press("OK");
                Assert.True(host.WaitFor(() => host.Top is BillingActivity && host.Find("VISA ending in 4242") != null), host.Screen());
                Assert.Empty(host.Crashes);
            }
        }
    }
}
