/*
 * Maps the environment name in DataHolder.Instance.appEnvironment to the hosts, URLs, paths and
 * identifiers of each backend. EnvManager is a lazily created singleton with no state of its own,
 * so every method rereads the name on each call, and a change to appEnvironment takes effect on
 * the next call. Most lookups recognise STAGE, DEMO, TEST, UAT_PROD and PROD and return null for
 * any other name. A few fall back to a fixed value instead, and some split only on PROD. The
 * ...UrlForPath helpers prefix one of these hosts to a relative path.
 */
using System;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Enums;

namespace CrossCarrier
{
    public sealed class EnvManager
    {
        /// <summary>
        /// Lock object for the second check when Instance creates the singleton.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// volatile, so a thread that reads a non-null reference outside the lock also sees a fully
        /// constructed object.
        /// </summary>
        private static volatile EnvManager instance;

        /// <summary>
        /// Private, so Instance is the only way to obtain an EnvManager.
        /// </summary>
        private EnvManager()
        {
            
        }

        /// <summary>
        /// Double-checked locking: the unlocked test skips the lock once the instance exists. The
        /// test inside the lock stops two threads that both saw null from each creating one.
        /// </summary>
        public static EnvManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock(syncRoot)
                    {
                        if (instance == null)
                            instance = new EnvManager();
                    }

                }

                return instance;
            }
        }
        /// <summary>
        /// STAGE2 shares TEST's host here, and UAT_PROD gets its own third path on the staging
        /// host. An unrecognised name returns null, and GetGatewayUrlForPath then returns only the
        /// relative path, because C# concatenation treats null as empty.
        /// </summary>
        public string GatewayBaseHost()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://gateway-stage.carrier.example/app/stage/xcm-api-gateway/v1";
            }
            else if (holder.appEnvironment == "TEST" || holder.appEnvironment == "STAGE2")
            {
                return "https://gateway-stage.carrier.example/app/test/xcm-api-gateway/v1";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://gateway-stage.carrier.example/app/uat/xcm-api-gateway/v1";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://gateway.carrier.example/app/xcm-api-gateway/v1";
            }

            return null;
        }

        /// <summary>
        /// STAGE, DEMO and TEST share the staging host, and UAT_PROD shares PROD's host. STAGE2 is
        /// not listed, so it returns null here although GatewayBaseHost accepts it.
        /// </summary>
        public string GlobalBaseHost()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://stg-globalme.globalcare.example";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "https://stg-globalme.globalcare.example";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://globalme.globalcare.example";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://globalme.globalcare.example";
            }

            return null;
        }

        /// <summary>
        /// Same grouping as GlobalBaseHost. The returned host ends with '/', so a relative path
        /// passed to GetInstamedUrlForPath that also starts with '/' produces a double slash.
        /// </summary>
        public string InstamedHost()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://pay-staging.instamed.com/";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "https://pay-staging.instamed.com/";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://pay.instamed.com/";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://pay.instamed.com/";
            }

            return null;
        }

        /// <summary>
        /// Returns only a scheme and host, with no path or trailing slash; grouping as
        /// GlobalBaseHost.
        /// </summary>
        public string SecureMessagingHostWithUrl()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return ("https://secure-messaging-stage.carrier.example");
            }
            else if (holder.appEnvironment == "TEST")
            {
                return ("https://secure-messaging-stage.carrier.example");
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return ("https://secure-messaging.carrier.example");
            }
            else if (holder.appEnvironment == "PROD")
            {
                return ("https://secure-messaging.carrier.example");
            }

            return null;
        }

        /// <summary>
        /// Returns a complete endpoint rather than a host, so no path needs appending; grouping as
        /// GlobalBaseHost.
        /// </summary>
        public string CandSHealthRiskAssessmentUrl()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://health-mobile-stage.carrier.example/health2020/sso/pingFederateOutboundSSO";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "https://health-mobile-stage.carrier.example/health2020/sso/pingFederateOutboundSSO";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://health-mobile.carrier.example/health2020/sso/pingFederateOutboundSSO";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://health-mobile.carrier.example/health2020/sso/pingFederateOutboundSSO";
            }

            return null;
        }

        /// <summary>
        /// All four branches return the same address, so the environment only decides whether an
        /// unrecognised name yields null.
        /// </summary>
        public string CandSDisclaimerUrl()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://www.healthid.example/content/pages/gehub/Nondiscrimination?HTTP_LANGUAGE=EN";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "https://www.healthid.example/content/pages/gehub/Nondiscrimination?HTTP_LANGUAGE=EN";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://www.healthid.example/content/pages/gehub/Nondiscrimination?HTTP_LANGUAGE=EN";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://www.healthid.example/content/pages/gehub/Nondiscrimination?HTTP_LANGUAGE=EN";
            }

            return null;
        }

        /// <summary>
        /// STAGE, DEMO and TEST share the stage identifier, UAT_PROD and PROD share the production
        /// one, and any other name gets null.
        /// </summary>
        public string ClientId()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "YOUR_STAGE_CLIENT_ID";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "YOUR_STAGE_CLIENT_ID";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "YOUR_PROD_CLIENT_ID";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "YOUR_PROD_CLIENT_ID";
            }

            return null;
        }

        /// <summary>
        /// Returns a bare host name without a scheme, unlike the URL lookups; grouped like
        /// ClientId.
        /// </summary>
        public string GetOIDCSource()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "stage-sso.carrier.example";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "stage-sso.carrier.example";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "sso.carrier.example";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "sso.carrier.example";
            }

            return null;
        }


        /// <summary>
        /// Grouped differently from the other lookups: STAGE2 joins STAGE and DEMO on the stage
        /// identifier, while TEST gets the value shared by UAT_PROD and PROD.
        /// </summary>
        public String AndroidSenderId()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO" || holder.appEnvironment == "STAGE2")
            {
                return "YOUR_STAGE_SENDER_ID";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "YOUR_SENDER_ID";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "YOUR_SENDER_ID";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "YOUR_SENDER_ID";
            }

            return null;
        }

        /// <summary>
        /// Same address for all four recognised names; null otherwise.
        /// </summary>
        public string CandS_IOWA_RecommendedLinksUrl()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://secure.communityplan.example/FADService/services/getVendorLinks?plan=IA";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "https://secure.communityplan.example/FADService/services/getVendorLinks?plan=IA";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://secure.communityplan.example/FADService/services/getVendorLinks?plan=IA";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://secure.communityplan.example/FADService/services/getVendorLinks?plan=IA";
            }

            return null;
        }

        /// <summary>
        /// Host with an explicit port and a trailing '/'. HealthInfo_TrustBroker_OppertunitiesUrl
        /// returns a relative path without a leading '/', so joining the two by plain concatenation
        /// yields a single slash.
        /// </summary>
        public string HealthInfo_TrustBrokerUrl()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://api-stg.carrier.example:8443/";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "https://api-stg.carrier.example:8443/";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://api.carrier.example:8443/";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://api.carrier.example:8443/";
            }

            return null;
        }
        /// <summary>
        /// Each tier gets its own path segment: STAGE and DEMO a stage segment, TEST a test
        /// segment, and UAT_PROD and PROD share a path with no environment segment.
        /// </summary>
        public string HealthInfo_TrustBroker_OppertunitiesUrl()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "api/stage/benefits/tools/v3.6/memberactions.json";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "api/test1/benefits/tools/v3.6/memberactions.json";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "api/benefits/tools/v3.6/memberactions.json";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "api/benefits/tools/v3.6/memberactions.json";
            }

            return null;
        }

        /// <summary>
        /// Grouping as GlobalBaseHost; stage host for STAGE, DEMO and TEST.
        /// </summary>
        public string HealthInfo_RedirectUrl()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://health-mobile-stage.carrier.example/health2020/html/testharness.jsp";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "https://health-mobile-stage.carrier.example/health2020/html/testharness.jsp";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://health-mobile.carrier.example/health2020/html/testharness.jsp";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://health-mobile.carrier.example/health2020/html/testharness.jsp";
            }

            return null;
        }

        /// <summary>
        /// Only STAGE and DEMO get the stage identifier; TEST shares the production one, as in
        /// AndroidSenderId.
        /// </summary>
        public string HealthInfo_ClientID()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "YOUR_STAGE_HEALTHINFO_CLIENT_ID";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "YOUR_HEALTHINFO_CLIENT_ID";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "YOUR_HEALTHINFO_CLIENT_ID";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "YOUR_HEALTHINFO_CLIENT_ID";
            }

            return null;
        }

        /// <summary>
        /// Origin without a trailing slash, so a path passed to GetHCCEUrlForPath needs its own
        /// leading '/'.
        /// </summary>
        public string HCCEUrl()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://stg.costestimator.example";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "https://stg.costestimator.example";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://m.costestimator.example";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://m.costestimator.example";
            }

            return null;
        }

        /// <summary>
        /// Three distinct hosts: one for STAGE and DEMO, one for TEST, and one shared by UAT_PROD
        /// and PROD.
        /// </summary>
        public string Get_ATTIntl_Codes_URL()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://stg-globalme-svcs.globalcare.example/api/lookup/v1_0/attaccesscode";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "http://test-globalme-svcs.globalcare.example/api/lookup/v1_0/attaccesscode";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://globalme-svcs.globalcare.example/api/lookup/v1_0/attaccesscode";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://globalme-svcs.globalcare.example/api/lookup/v1_0/attaccesscode";
            }

            return null;
        }

        /// <summary>
        /// Stage identifier for STAGE, DEMO and TEST, production identifier for UAT_PROD and PROD,
        /// null for anything else.
        /// </summary>
        public string TRUST_COMMERCE_TRXCUSTID()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "YOUR_STAGE_TRUSTCOMMERCE_CUSTID";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "YOUR_STAGE_TRUSTCOMMERCE_CUSTID";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "YOUR_TRUSTCOMMERCE_CUSTID";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "YOUR_TRUSTCOMMERCE_CUSTID";
            }

            return null;
        }

        /// <summary>
        /// The default here runs the other way: only DEMO, TEST and STAGE get the development host.
        /// Every other name, including UAT_PROD, PROD, STAGE2 and unknown values, gets the
        /// production host, so this never returns null.
        /// </summary>
        public string UsablenetBaseHost() 
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "DEMO" || holder.appEnvironment == "TEST"
                || holder.appEnvironment == "STAGE")
            {
                return "https://uat-plan-dev0.udev1a.example";
            }
            return "https://plan.usablenet.example";
        }

        public Uri GetUsablenetUrlForPath(string RelativeUrl)
        {
            // No separator is inserted, so RelativeUrl should start with '/'. If the joined text
            // is not a valid absolute URI, the Uri constructor throws UriFormatException.
            return new Uri(UsablenetBaseHost() + RelativeUrl, UriKind.Absolute);
        }

        /// <summary>
        /// Returns exactly what GetUsablenetUrlForPath builds for the same path.
        /// </summary>
        public Uri GetBelvenexUrlForPath(string RelativeUrl) => GetUsablenetUrlForPath(RelativeUrl);

        public string GetGlobalUrlForPath(string RelativeUrl)
        {
            // Plain concatenation with no separator or validation; for an unrecognised environment
            // the result is just RelativeUrl.
            return GlobalBaseHost() + RelativeUrl;
        }

        public string GetGatewayUrlForPath(string RelativeUrl)
        {
            // Same concatenation as GetGlobalUrlForPath, over GatewayBaseHost, which also accepts
            // STAGE2.
            return GatewayBaseHost() + RelativeUrl;
        }

        public string GetHCCEUrlForPath(string RelativeUrl)
        {
            // Same concatenation over HCCEUrl; an unrecognised name leaves only RelativeUrl.
            return HCCEUrl() + RelativeUrl;
        }

        public string GetInstamedUrlForPath(string RelativeUrl)
        {
            // Same concatenation over InstamedHost, whose trailing '/' means RelativeUrl should
            // not begin with one.
            return InstamedHost() + RelativeUrl;
        }

        /// <summary>
        /// TEST gets the development constant, UAT_PROD and PROD the production one, and every
        /// other name, including STAGE, DEMO, STAGE2 and unknown values, the stage one, so this
        /// never returns null.
        /// </summary>
        public string GetGenesysChatURL()
        {
            DataHolder.DataHolder appEnv = DataHolder.DataHolder.Instance;
            if (appEnv.appEnvironment == "TEST")
            {
                return FayeClient.ChatConstants.DEV_ComtedWebsocket_URL;
            }
            else if (appEnv.appEnvironment == "UAT_PROD" || appEnv.appEnvironment == "PROD")
            {
                return FayeClient.ChatConstants.PROD_ComtedWebsocket_URL;
            }
            else
            {
                return FayeClient.ChatConstants.STAGE_ComtedWebsocket_URL;
            }
        }

        /// <summary>
        /// Only two outcomes: production for UAT_PROD and PROD, and stage for everything else,
        /// including TEST.
        /// </summary>
        public string GetPrechatURLforGenesisChatv2()
        {
            DataHolder.DataHolder appEnv = DataHolder.DataHolder.Instance;

            if (appEnv.appEnvironment == "UAT_PROD" || appEnv.appEnvironment == "PROD")
            {
                return FayeClient.ChatConstants.PROD_Prechat_URL;
            }
            else
            {
                return FayeClient.ChatConstants.STAGE_Prechat_URL;
            }
        }

        /// <summary>
        /// Same three-way split as GetGenesysChatURL, so for a given environment name the channel
        /// and the socket URL come from the same tier.
        /// </summary>
        public string GetGenesysChatChannel()
        {
            DataHolder.DataHolder appEnv = DataHolder.DataHolder.Instance;
            if (appEnv.appEnvironment == "TEST")
            {
                return FayeClient.ChatConstants.DEV_Genesys_Channel;
            }
            else if (appEnv.appEnvironment == "UAT_PROD" || appEnv.appEnvironment == "PROD")
            {
                return FayeClient.ChatConstants.PROD_Genesys_Channel;
            }
            else
            {
                return FayeClient.ChatConstants.STAGE_Genesys_Channel;
            }
        }

        /// <summary>
        /// Returns an origin rather than a path; grouping as GlobalBaseHost.
        /// </summary>
        public string WebViewInstamedPath()
        {
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;
            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO")
            {
                return "https://systest1.memberportal.example";
            }
            else if (holder.appEnvironment == "TEST")
            {
                return "https://systest1.memberportal.example";
            }
            else if (holder.appEnvironment == "UAT_PROD")
            {
                return "https://www.memberportal.example";
            }
            else if (holder.appEnvironment == "PROD")
            {
                return "https://www.memberportal.example";
            }

            return null;
        }

        /// <summary>
        /// Splits only on PROD: UAT_PROD and every other name, including unknown ones, get the
        /// non-production address, so this never returns null.
        /// </summary>
        public string CandSMemberHandbooksPath()
        {
            if (DataHolder.DataHolder.Instance.appEnvironment == "PROD")
            {
                return "https://www.memberportal.example/member/hsidMobpatienthandbook.do";
            }
            else
            {
                return "https://systest3.memberportal.example/member/hsidMobpatienthandbook.do";
            }
        }

        /// <summary>
        /// Same PROD-only split as CandSMemberHandbooksPath, returning a bare origin.
        /// </summary>
        public string RenmeFenAuthenticationHost()
        {
            if (DataHolder.DataHolder.Instance.appEnvironment == "PROD")
            {
                return ("https://www.memberportal.example");
            }
            else
            {
                return ("https://systest3.memberportal.example");
            }
        }

        public string SecureChatRevationHost()
        {
            // Returns GatewayBaseHost plus a fixed token-service path and query, so the
            // environment takes effect through GatewayBaseHost; an unrecognised name leaves only
            // the path and query.
            if (DataHolder.DataHolder.Instance.appEnvironment == "PROD")
            {
                return GetGatewayUrlForPath("/ssotokenservice?partnerId=SCREV");
            }
            else
            {
                return GetGatewayUrlForPath("/ssotokenservice?partnerId=SCREV");
            }
        }

        /// <summary>
        /// PROD-only split, so UAT_PROD gets the staging address here even though GlobalBaseHost
        /// gives it the production host.
        /// </summary>
        public string GlobalAlertsUrl()
        {
            if (DataHolder.DataHolder.Instance.appEnvironment == "PROD")
            {
                return "https://globalme.globalcare.example/alerts";
            }
            else
            {
                return "https://stg-globalme.globalcare.example/alerts";
            }
        }

        /// <summary>
        /// The four GlobalIntelligence lookups share this PROD-only split and never return null.
        /// The two topics URLs end in '/'.
        /// </summary>
        public string GlobalIntelligence_Medical_Topics_URL()
        { 
            if (DataHolder.DataHolder.Instance.appEnvironment == "PROD")
            {
                return "https://globalme-svcs.globalcare.example/api/medical/v1_0/topics/";
            }
            else
            {
                return "https://stg-globalme-svcs.globalcare.example/api/medical/v1_0/topics/";
            }
        }

        public string GlobalIntelligence_Security_Topics_URL()
        {
            if (DataHolder.DataHolder.Instance.appEnvironment == "PROD")
            {
                return "https://globalme-svcs.globalcare.example/api/security/v1_0/topics/";
            }
            else
            {
                return "https://stg-globalme-svcs.globalcare.example/api/security/v1_0/topics/";
            }
        }

        /// <summary>
        /// The two download-report URLs have no trailing slash, unlike the topics URLs.
        /// </summary>
        public string GlobalIntelligence_Medical_DownloadReport_URL()
        {
            if (DataHolder.DataHolder.Instance.appEnvironment == "PROD")
            {
                return "https://globalme-svcs.globalcare.example/api/medical/v1_0/downloadReport";
            }
            else
            {
                return "https://stg-globalme-svcs.globalcare.example/api/medical/v1_0/downloadReport";
            }
        }

        public string GlobalIntelligence_Security_DownloadReport_URL()
        {
            if (DataHolder.DataHolder.Instance.appEnvironment == "PROD")
            {
                return "https://globalme-svcs.globalcare.example/api/security/v1_0/downloadReport";
            }
            else
            {
                return "https://stg-globalme-svcs.globalcare.example/api/security/v1_0/downloadReport";
            }
        }



        /// <summary>
        /// Chooses one of four URLConstants values by tier and brand. STAGE, DEMO and TEST use the
        /// stage pair; every other name, including UAT_PROD, PROD and unknown values, uses the
        /// production pair. Within a tier, a brand equal to BrandType.Synevan's name picks the
        /// Synevan constant, and any other brand picks the RENMEFEN one.
        /// </summary>
        public string GetHSID2FactorAuthUrl()
        {
            string msSSOurl = string.Empty;
            DataHolder.DataHolder holder = DataHolder.DataHolder.Instance;

            if (holder.appEnvironment == "STAGE" || holder.appEnvironment == "DEMO" || holder.appEnvironment == "TEST")
            {
                // string.Equals here is ordinal and case-sensitive, so a brand differing only in
                // letter case takes the else branch.
                if (Configuration.SharedConfiguration.GetBrand()
                        .Equals(BrandType.Synevan.ToString()))
                {
                    msSSOurl = URLConstants.STAGE_SYNEVAN;
                }
                else
                {
                    msSSOurl = URLConstants.STAGE_RENMEFEN;
                }
            }
            else
            {
                if (Configuration.SharedConfiguration.GetBrand()
                    .Equals(BrandType.Synevan.ToString()))
                {
                    msSSOurl = URLConstants.PROD_SYNEVAN;
                }
                else
                {
                    msSSOurl = URLConstants.PROD_RENMEFEN;
                }
            }

            // The suffix starts with '&', so it extends a query string that the chosen constant
            // already contains. An empty constant is returned unchanged as empty.
            if (msSSOurl.Length > 0)
            {
                msSSOurl = msSSOurl + "&HTTP_SITEURL=health4me://user.memberportal.example";
            }

            return msSSOurl;
        }

    }
}
