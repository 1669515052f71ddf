using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using CrossCarrier.Model;

using CrossCarrier.DataHolder;
using CrossCarrier.HSID;
using System.Net.Http.Headers;
using ModernHttpClient;
#if __ANDROID__
using Xamarin.Android.Net;
#endif

namespace CrossCarrier.Services
{
	public class GtwyDrugEstimateService : IDrugEstimateService
    {
        public GtwyDrugEstimateService()
        {

        }
        /// <summary>
        /// Drugs matching the search query
        /// </summary>
        /// <returns>The drug estimate.</returns>
        /// <param name="searchQuery">Search text.</param>
        /// <param name="autoComplete">Whether autocomplete results are requested.</param>
        public async Task<ServiceResponse<DrugEstimate>> GetDrugs(string searchQuery, int maxResults, bool autoComplete,
            CancellationToken cToken)
        {
            HttpClient client = new HttpClient(new NativeMessageHandler());
            client.Timeout = TimeSpan.FromSeconds(90);

            var url = URLConstants.GET_DRUGS_BY_QUERY + "?searchTerm=" + Uri.EscapeDataString(searchQuery) + "&autocomplete=" + autoComplete;
            url = EnvManager.Instance.GetGatewayUrlForPath(url);

            HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Get, url);
            APIUtilities.CreateSecuredHttpMessage(msg);

            try
            {
                HttpResponseMessage httpResponse = await client.SendAsync(msg, cToken).ConfigureAwait(false);
                ServicesAnalytics.Instance.Add(new ReportService(httpResponse.StatusCode.ToString(), url));
                await httpResponse.EnsureGatewaySuccess().ConfigureAwait(false);
                string result = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                return new ServiceResponse<DrugEstimate>(JsonConvert.DeserializeObject<DrugEstimate>(result));
            }
            catch (Exception e)
            {
                return new ServiceResponse<DrugEstimate>(e);
            }

        }


        public async Task<ServiceResponse<DrugEstimateDrug>> GetDrugDetails(string drugId, CancellationToken cToken)
        {
            HttpClient client = new HttpClient(new NativeMessageHandler());
            client.Timeout = TimeSpan.FromSeconds(90);

            var url = URLConstants.GET_DRUG_DETAILS_BY_QUERY + "?id=" + drugId;
            url = EnvManager.Instance.GetGatewayUrlForPath(url);

            HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Get, url);
            msg.Headers.Add("Accept", "application/json");
            msg.Headers.Add("client_id", EnvManager.Instance.ClientId());
            msg.Headers.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
            msg.Headers.Add("Source", EnvManager.Instance.GetOIDCSource());
            try
            {
                HttpResponseMessage httpResponse = await client.SendAsync(msg, cToken).ConfigureAwait(false);
                ServicesAnalytics.Instance.Add(new ReportService(httpResponse.StatusCode.ToString(), url));
                await httpResponse.EnsureGatewaySuccess().ConfigureAwait(false);
                string result = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                DrugEstimateDrug drugEstimateDrug = JsonConvert.DeserializeObject<DrugEstimateDrug>(result);
                DataHolder.DataHolder.Instance.DrugDetails = drugEstimateDrug;
                return new ServiceResponse<DrugEstimateDrug>(drugEstimateDrug);
            }
            catch (Exception e)
            {
                return new ServiceResponse<DrugEstimateDrug>(e);
            }

        }

		public async Task<ServiceResponse<DrugEstimateFinal>> GetDrugFinalPricePill(String ndc, int quantity, int quantifier,
		                                                                        int mailDaysSupply, int retailDaysSupply, 
		                                                                        String pharmacyCode, double latitude,double longitude, String drugType,
		                                                                        CancellationToken cToken,String fetchAlternative = "false")
        {
            HttpClient client = new HttpClient(new NativeMessageHandler());
            client.Timeout = TimeSpan.FromSeconds(90);
            

            var url = URLConstants.GET_DRUG_FINAL_COST + "?ndc=" + ndc + "&quantity=" + quantity + "&quantifier=" + quantifier +
                "&mailDaysSupply=" + mailDaysSupply + "&retailDaysSupply=" + retailDaysSupply + "&pharmacyCode=" + pharmacyCode +
                "&latitude=" + latitude.ToString(CultureInfo.InvariantCulture) + "&longitude=" + longitude.ToString(CultureInfo.InvariantCulture) + "&drugType=" + drugType + "&fetchAlternative=" + fetchAlternative;
                
                url = EnvManager.Instance.GetGatewayUrlForPath(url);
            url = Uri.EscapeUriString(url);

            HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Get, url);
            APIUtilities.CreateSecuredHttpMessage(msg);
            try
            {
                HttpResponseMessage httpResponse = await client.SendAsync(msg, cToken).ConfigureAwait(false);
                ServicesAnalytics.Instance.Add(new ReportService(httpResponse.StatusCode.ToString(), url));
                await httpResponse.EnsureGatewaySuccess().ConfigureAwait(false);
                string result = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                DrugEstimateFinal drugEstimateFinal = JsonConvert.DeserializeObject<DrugEstimateFinal>(result);
                DataHolder.DataHolder.Instance.DrugFinalPrice = drugEstimateFinal;
                return new ServiceResponse<DrugEstimateFinal>(drugEstimateFinal);
            }
            catch (Exception e)
            {
                return new ServiceResponse<DrugEstimateFinal>(e);
            }

        }

        public async Task<ServiceResponse<DrugEstimateFinal>> GetDrugFinalPriceNonPill(String ndc, int quantity, String packageSize,
                                                                                    int packageQuantity, int mailDaysSupply, int retailDaysSupply,
                                                                                    String pharmacyCode, double latitude, double longitude, String drugType,
                                                                                    CancellationToken cToken, String fetchAlternative = "false")
        {
            HttpClient client = new HttpClient(new NativeMessageHandler());
            client.Timeout = TimeSpan.FromSeconds(90);
                
            var queryStr = string.Empty;
            float number;
            if (float.TryParse(packageSize, out number)) // if float
            {
        queryStr = URLConstants.GET_DRUG_FINAL_COST + "?ndc=" + ndc + "&quantity=" + quantity +
                "&packageSize=" + float.Parse(packageSize, CultureInfo.InvariantCulture.NumberFormat) + "&packageQuantity=" + packageQuantity +
                "&mailDaysSupply=" + mailDaysSupply + "&retailDaysSupply=" + retailDaysSupply + "&pharmacyCode=" + pharmacyCode +
                "&latitude=" + latitude.ToString(CultureInfo.InvariantCulture) + "&longitude=" + longitude.ToString(CultureInfo.InvariantCulture) + "&drugType=" + drugType + "&fetchAlternative=" + fetchAlternative;
            }
            else//if int
            {
            try
            {
            queryStr = URLConstants.GET_DRUG_FINAL_COST + "?ndc=" + ndc + "&quantity=" + quantity + "&packageSize=" + int.Parse(packageSize, CultureInfo.InvariantCulture.NumberFormat) +
                "&packageQuantity=" + packageQuantity +
                "&mailDaysSupply=" + mailDaysSupply + "&retailDaysSupply=" + retailDaysSupply + "&pharmacyCode=" + pharmacyCode +
                "&latitude=" + latitude.ToString(CultureInfo.InvariantCulture) + "&longitude=" + longitude.ToString(CultureInfo.InvariantCulture) + "&drugType=" + drugType + "&fetchAlternative=" + fetchAlternative;
            }
            catch (Exception e)
            {
                return new ServiceResponse<DrugEstimateFinal>(e);
            }
            }

            var url = EnvManager.Instance.GetGatewayUrlForPath(queryStr);
            url = Uri.EscapeUriString(url);

            HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Get, url);
            APIUtilities.CreateSecuredHttpMessage(msg);
            try
            {
                HttpResponseMessage httpResponse = await client.SendAsync(msg, cToken).ConfigureAwait(false);
                ServicesAnalytics.Instance.Add(new ReportService(httpResponse.StatusCode.ToString(), url));
                await httpResponse.EnsureGatewaySuccess().ConfigureAwait(false);
                string result = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                DrugEstimateFinal drugEstimateFinal = JsonConvert.DeserializeObject<DrugEstimateFinal>(result);
                DataHolder.DataHolder.Instance.DrugFinalPrice = drugEstimateFinal;
                return new ServiceResponse<DrugEstimateFinal>(drugEstimateFinal);
            }
            catch (Exception e)
            {
                return new ServiceResponse<DrugEstimateFinal>(e);
            }

        }


    }
}
