/*
 * Loads a member's ID card list and per-dependent card images from the gateway. One HttpClient
 * with a 15-second timeout serves every request from an instance, while each request gets its own
 * message secured by APIUtilities. GetIdCardImages relies on GetUrlForCardType to choose between a
 * dependent-specific path and the user's own path, then resolves that path against the gateway.
 * Errors, timeouts and cancellations are logged to ServicesAnalytics and returned as failed
 * ServiceResponses.
 */
using CrossCarrier.Model.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;
using ModernHttpClient;
using CrossCarrier.Localizations;

namespace CrossCarrier.Services
{
    public class GtwyIdCardService : IIdCardService
    {
        #region Properties
        HttpClient HttpClient { get; set; }
        #endregion

        public GtwyIdCardService()
        {
            HttpClient = new System.Net.Http.HttpClient(new NativeMessageHandler());
            // Applies to both requests; exceeding it cancels the send, and the catch blocks report
            // that like any other failure.
            HttpClient.Timeout = TimeSpan.FromSeconds(15);
        }

        #region Network Requests

        public async Task<ServiceResponse<IdCardRootObject>> GetIdCards(CancellationToken cToken)
        {
            string url = EnvManager.Instance.GetGatewayUrlForPath(URLConstants.GET_IDCARDS);
            // A new message per call, since an HttpRequestMessage cannot be sent twice.
            var httpRequest  = new HttpRequestMessage(HttpMethod.Get, url);
            APIUtilities.CreateSecuredHttpMessage(httpRequest);
			try
			{
	            var responseBody = await HttpClient.SendAsync(httpRequest, cToken).ConfigureAwait(false);
                var responseString = await responseBody.Content.ReadAsStringAsync().ConfigureAwait(false);
                await responseBody.EnsureGatewaySuccess().ConfigureAwait(false);

                var parsedResponse = JsonConvert.DeserializeObject<IdCardRootObject>(responseString);
                // Runs on the parsed object before it is returned; a body of "null" leaves
                // parsedResponse null, so this throws and ends in the catch.
                parsedResponse.SetCardTypeInIdCards();

                return new ServiceResponse<IdCardRootObject>(parsedResponse);
			}
			catch ( Exception e )
			{
                // Logs the exception text against the path constant rather than the resolved
                // gateway URL, unlike GetIdCardImages.
                ServicesAnalytics.Instance.Add (new ReportService (e.ToString (), URLConstants.GET_IDCARDS));
				return new ServiceResponse<IdCardRootObject> (e);
			}
        }

        public async Task<ServiceResponse<List<IdCard>>> GetIdCardImages(string dependentSequenceNumber, string cardType, bool familyCard, CancellationToken cToken)
        {
            var url = GetUrlForCardType(dependentSequenceNumber, cardType, familyCard);
            url = EnvManager.Instance.GetGatewayUrlForPath(url);
            var httpRequest  = new HttpRequestMessage(HttpMethod.Get, url);
            APIUtilities.CreateSecuredHttpMessage(httpRequest);
            try
            {
	            var responseBody = await HttpClient.SendAsync(httpRequest, cToken).ConfigureAwait(false);
                var responseString = await responseBody.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Checked before the status, so an empty body yields this localized failure
                // whatever the status code, with the dependent number formatted into the message.
                if (String.IsNullOrEmpty (responseString)) {
                    //This isn't a true error, but this ensures that we will no longer continually send the api service multiple times.
                    return new ServiceResponse<List<IdCard>> (new Exception(String.Format(Localization.SharedLocalization.GetString("IDCards_NoIdCardDataResponse"), dependentSequenceNumber)));
                }
                await responseBody.EnsureGatewaySuccess().ConfigureAwait(false);

                var parsedResponse = JsonConvert.DeserializeObject<IdCardImageResponse>(responseString);

                return new ServiceResponse<List<IdCard>>(parsedResponse.IdCardList);
			}
			catch ( Exception e )
			{
                // url here is the resolved gateway URL; if choosing or resolving it throws, that
                // happens before the try and is not caught.
                ServicesAnalytics.Instance.Add (new ReportService (e.ToString (), url));
				return new ServiceResponse<List<IdCard>> (e);
			}
        }

        /// <summary>
        /// Picks GET_IDCARDS_IMAGE, formatted with dependent number and card type, when the number
        /// is "00" or a subscriber asks for a non-family card. Every other case, including a
        /// subscriber asking for a family card, keeps the GET_ID_IMAGE_SELF default formatted with
        /// the card type alone. For example, a subscriber passing "02", "Medical", familyCard true
        /// gets the self path. Passing "02", "Vision" gets the dependent path, because Vision
        /// forces familyCard off.
        /// </summary>
        string GetUrlForCardType(string dependentSequenceNumber, string cardType, bool familyCard)
        {
            string url = string.Format(URLConstants.GET_ID_IMAGE_SELF, cardType); //default
            // Case-sensitive match; a Vision card is never treated as a family card.
            if (cardType == "Vision")
            {
                familyCard = false;
            }

            if (dependentSequenceNumber == "00")
            {
                url = string.Format(URLConstants.GET_IDCARDS_IMAGE, dependentSequenceNumber, cardType);
            }
            else if (!familyCard && Configuration.SharedConfiguration.IsSubscriber())
            {
                url = string.Format(URLConstants.GET_IDCARDS_IMAGE, dependentSequenceNumber, cardType);
            }
            else if (!familyCard && !Configuration.SharedConfiguration.IsSubscriber())
            {
                url = string.Format(URLConstants.GET_ID_IMAGE_SELF, cardType);
            }
            else if (familyCard && !Configuration.SharedConfiguration.IsSubscriber())
            {
                // Gives the same result as the default, so a non-subscriber always gets the self
                // path unless the number is "00".
                url = string.Format(URLConstants.GET_ID_IMAGE_SELF, cardType);
            }

            return url;
        }
        #endregion
    }
}
