using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Android.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Health4Me.Tests
{
    // ID cards: the dashboard's ID card button -> IDCardActivity, listing the cards the gateway holds for the member
    // (v1/idcards.json, the card images in v1/idcards/image?dependentSequenceNumber=00&cardType=<type>.json).
    [Collection("App")]
    public class IdCardTests
    {
        [Fact]
        public void DashboardIdCardButtonShowsTheMembersMedicalAndDentalCards()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                OpenIdCards(host);

                Assert.Equal("All Cards are Current", ((TextView)host.Find("id_card_status_title")).Text);
                Assert.StartsWith("Last Updated ", ((TextView)host.Find("id_card_last_updated_title")).Text);
                var list = (ViewGroup)host.Find("cards_recyclerview");
                var cards = host.OnUi(() => Descendants(list).OfType<ViewPager>().Select(p => ((IdCardsFrontBackPagerAdapter)p.Adapter).IdCardItem.IdCard).ToList());
                Assert.Equal(new[] { "Medical", "Dental" }, cards.Select(c => c.CardType));
                foreach (var card in cards)
                {
                    var served = ServedImages(card.CardType);
                    Assert.Equal((string)served.First(i => (bool)i["IsFront"])["Content"], System.Convert.ToBase64String(card.GetFrontCardImageAsByteArray()));
                    Assert.Equal((string)served.First(i => !(bool)i["IsFront"])["Content"], System.Convert.ToBase64String(card.GetBackCardImageAsByteArray()));
                }
                Assert.NotNull(host.Find("idCardAddCardButton"));   // after the cards: add a card of one's own
            }
        }

        // Fax: a card's fax button -> the fax terms (Yes) -> the fax number, typed twice into the dialogs' one field each ->
        // a POST of v1/idcards/fax with the number, the card type and the member's sequence number.
        [Fact]
        public void FaxButtonSendsTheDentalCardToTheNumberTypedTwice()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                const string fax = "https://gateway.carrier.example/app/xcm-api-gateway/v1/idcards/fax?faxNo=2125550147&cardType=Dental&depSeqNo=00";
                using (var http = new HttpClient())
                    Assert.Equal(HttpStatusCode.NotFound, http.GetAsync(fax).Result.StatusCode);
                OpenIdCards(host);

                Assert.True(host.Tap("idCardFaxButton #2"));   // the second card: Dental
                Assert.Contains("-- dialog: Do you agree to the Fax Terms of Use?", host.Screen());
                Assert.True(host.Press("Yes"));
                Assert.Contains("-- dialog: Enter Fax Number", host.Screen());
                Assert.True(host.Type("EditText", "(212) 555-0147"));
                Assert.True(host.Press("Send"));
                Assert.Contains("Confirm Fax Number", host.Screen());
                Assert.True(host.Type("EditText", "2125550147"));
                Assert.True(host.Press("Send"));

                Assert.True(host.WaitFor(() => Toast.Shown.Contains("Fax Succefully Sent")), host.Screen());
                using (var http = new HttpClient())
                    Assert.Equal(HttpStatusCode.OK, http.GetAsync(fax).Result.StatusCode);
                Assert.Empty(Dialog.Showing);
                Assert.Empty(host.Crashes);
            }
        }

        // Full view: a tap on a card opens it full screen at the side shown; its right dot turns to the back, its dismiss button
        // closes it. Share: the card's email button -> the terms (Yes) -> the address -> the mail app gets both sides as files.
        [Fact]
        public void CardOpensFullViewAndSharesBothSidesByMail()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                OpenIdCards(host);

                Assert.True(host.Tap("card_viewpager #2"));   // the second card: Dental
                Assert.True(host.WaitFor(() => host.Top is IDCardFullViewActivity && host.Find("id_cards_view_pager") != null), host.Screen());
                var pager = (ViewPager)host.Find("id_cards_view_pager");
                Assert.Equal("Dental", host.OnUi(() => ((IdCardsFullViewFrontBackPagerAdapter)pager.Adapter).IdCardItem.IdCard.CardType));
                Assert.Equal(0, pager.CurrentItem);
                Assert.True(host.Tap("swipe_right"));
                Assert.Equal(1, pager.CurrentItem);
                Assert.True(host.Find("swipe_right").Selected && !host.Find("swipe_left").Selected);
                Assert.True(host.Tap("dismiss_button"));
                Assert.True(host.WaitFor(() => host.Top is IDCardActivity), host.Screen());

                Assert.True(host.Tap("idCardEmailButton #2"));
                Assert.True(host.Press("Yes"));
                Assert.Contains("-- dialog: Enter Email Address", host.Screen());
                Assert.True(host.Type("EditText", "avery.quinn@mail.example"));
                Assert.True(host.Press("Send"));
                var mail = ActivityThread.ExternalIntents.Last();
                Assert.Equal(Android.Content.Intent.ActionSendMultiple, mail.Action);
                var shown = DeviceApps.Describe(mail);
                Assert.Contains("android.intent.extra.EMAIL = avery.quinn@mail.example", shown);
                var files = System.Text.RegularExpressions.Regex.Matches(shown, @"content://\S+/root(/\S+?\.png)").Select(m => m.Groups[1].Value).ToList();
                Assert.Equal(new[] { "idcardFront.png", "idcardBack.png" }, files.Select(Path.GetFileName));
                var dental = ServedImages("Dental");
                Assert.Equal((string)dental.First(i => (bool)i["IsFront"])["Content"], System.Convert.ToBase64String(File.ReadAllBytes(files[0])));
                Assert.Equal((string)dental.First(i => !(bool)i["IsFront"])["Content"], System.Convert.ToBase64String(File.ReadAllBytes(files[1])));
                Assert.Empty(host.Crashes);
            }
        }

        // the card images the gateway serves for a card type
        static JToken ServedImages(string cardType) => JObject.Parse(File.ReadAllText(Path.Combine(MemberSession.DataFolder(), "gateway.carrier.example/app/xcm-api-gateway/v1/idcards",
            "image?dependentSequenceNumber=00&cardType=" + cardType + ".json")))["idCards"][0]["Images"];

        // the dashboard's ID card button; the cards once they are on screen
        static void OpenIdCards(Health4Me.Host.AndroidHost host)
        {
            Assert.True(host.Tap("idcardImageButton"));
            Assert.True(host.WaitFor(() => host.Top is IDCardActivity && (Dialog.Showing.Any(d => d.HostMessage == "Save ID Cards to device?")
                || ((TextView)host.Find("id_card_status_title"))?.Text == "All Cards are Current" && host.Find("card_viewpager") != null)), host.Screen());
            host.Press("No");   // the first pull asks whether to keep the cards on the device
            Assert.True(host.WaitFor(() => host.Find("card_viewpager") != null), host.Screen());
        }

        static IEnumerable<View> Descendants(View v)
        {
            yield return v;
            if (v is ViewGroup g) foreach (var c in g.Children.ToList()) foreach (var d in Descendants(c)) yield return d;
        }
    }
}
