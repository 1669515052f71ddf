using System;

namespace CrossCarrier.Services.Dorlezo.Api
{
    /// <summary>
    /// Paths of the Dorlezo member site's mobile API, relative to EnvManager's Usablenet host
    /// (EnvManager.GetUsablenetUrlForPath / GetBelvenexUrlForPath); the EasyConnect addresses are absolute.
    /// </summary>
    public class DorlezoProductionApiConfig : IDorlezoApiConfig
    {
        const string EasyConnectHost = "https://plan.usablenet.example/mt/easyconnect/";

        public string LoginUri => "/mt/api/login";
        public string LogoutUri => "/mt/api/logout";
        public string ClaimSummaryUri => "/mt/api/claims/summary";
        public string ClaimDetailUri => "/mt/api/claims/detail";
        public string BenefitAmountUri => "/mt/api/benefits/amounts";
        public string ProviderSearchUri => "/mt/api/providers/search";
        public Uri NurselineUri => new Uri(EasyConnectHost + "nurseline", UriKind.Absolute);
        public Uri RequestCallBackUri => new Uri(EasyConnectHost + "callback", UriKind.Absolute);
        public Uri RequestCallBackStatusUri => new Uri(EasyConnectHost + "callback/status", UriKind.Absolute);
        public Uri CancelCallBackUri => new Uri(EasyConnectHost + "callback/cancel", UriKind.Absolute);
        public string SessionCookieNamePrefix => "SMSESSION";
    }
}
