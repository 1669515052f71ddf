/*
 * Dorlezo API endpoint settings: login, claim, benefit and provider-search endpoints are strings,
 * nurse line and call-back endpoints are Uri objects, plus a session cookie name prefix.
 */
using System;

namespace CrossCarrier.Services.Dorlezo.Api
{
    public interface IDorlezoApiConfig
    {
        string LoginUri { get; }
        string LogoutUri { get; }
        string ClaimSummaryUri { get; }
        string ClaimDetailUri { get; }
        string BenefitAmountUri { get; }
        string ProviderSearchUri { get; }
        Uri NurselineUri { get; }
        Uri RequestCallBackUri { get; }
        Uri RequestCallBackStatusUri { get; }
        Uri CancelCallBackUri { get; }
        string SessionCookieNamePrefix { get; }
    }
}
