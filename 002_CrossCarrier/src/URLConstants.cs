namespace CrossCarrier
{
    /// <summary>
    /// Paths of the plan's gateway, relative to EnvManager's gateway host (EnvManager.GetGatewayUrlForPath);
    /// the callers append their query strings. The few absolute addresses are the production hosts that EnvManager names.
    /// </summary>
    public static class URLConstants
    {
        #region Hosts

        // WebViewConstants.Global paths start with it; EnvManager.GetGlobalUrlForPath puts the global host in front.
        public const string GLOBAL_HOST = "";
        public const string HCCE_URL = "https://m.costestimator.example";

        // HealthSafe ID two-factor sign-in pages, one per brand (EnvManager.GetHSID2FactorAuthUrl appends "&HTTP_SITEURL=...").
        public const string STAGE_SYNEVAN = "https://stg-identity.example/tb/secure/home.jsf?relyingAppAlias=Synevan";
        public const string STAGE_RENMEFEN = "https://stg-identity.example/tb/secure/home.jsf?relyingAppAlias=RenmeFen";
        public const string PROD_SYNEVAN = "https://identity.example/tb/secure/home.jsf?relyingAppAlias=Synevan";
        public const string PROD_RENMEFEN = "https://identity.example/tb/secure/home.jsf?relyingAppAlias=RenmeFen";

        #endregion

        #region Member

        public const string GET_CONFIGURATION = "/member/configuration";
        public const string GET_ENCRYPTED_UUID = "/member/encrypteduuid";
        public const string GET_FAMILY_MEMBERS = "/member/familymembers";
        public const string GET_CONTACT_US = "/member/contactus";
        public const string CandSGapsInCareUrl = "/member/cands/gapsincare";

        #endregion

        #region ID cards ({0} = dependent sequence number, {1} = card type; self: {0} = card type)

        public const string GET_IDCARDS = "/idcards";
        public const string GET_IDCARDS_IMAGE = "/idcards/image?dependentSequenceNumber={0}&cardType={1}";
        public const string GET_ID_IMAGE_SELF = "/idcards/image?cardType={0}";
        public const string FAX_URL = "/idcards/fax";

        #endregion

        #region Claims ({0} = claim id, {1} = dependent sequence number, {2} = claim type)

        public const string GET_REIMBURSEMENTS = "/claims/reimbursements";
        public const string GET_GLOBALCLAIMDETAIL = "/claims/global/detail?claimId={0}&dependentSequenceNumber={1}&claimType={2}";
        public const string GET_GLOBALCLAIMDETAILWITHCLAIMKEY = "/claims/global/detail?claimKey=";

        #endregion

        #region Financial accounts

        public const string FINANCIAL_HAPI_URL = "/financial/accounts";
        public const string GET_HSA_HRA_FSA__URL = "/financial/balances";

        #endregion

        #region Provider search

        public const string GET_PROVIDER_SEARCH = "/providersearch";
        public const string GET_PROVIDER_SEARCH_DETAILS = "/providersearch/details";
        public const string GET_HCBS_SEARCH_FILTERS = "/providersearch/hcbs/filters";
        public const string POST_IXMELIA_SEARCH_CRITERIA = "/providersearch/ixmelia/criteria";
        public const string GET_LAW_CLINICIANS_NEAR_LOCATION = "/providersearch/ixmelia/clinicians";
        public const string GET_LAW_FACILITIES_NEAR_LOCATION = "/providersearch/ixmelia/facilities";
        public const string GET_ESTIMATE_CARE_COST = "/estimatecarecost";

        #endregion

        #region Pharmacy

        public const string GET_DRUGS_BY_QUERY = "/pharmacy/drugs";
        public const string GET_DRUG_DETAILS_BY_QUERY = "/pharmacy/drugs/details";
        public const string GET_DRUG_FINAL_COST = "/pharmacy/drugs/cost";
        public const string GET_PILL_COLORS_REQUEST = "/pharmacy/pills/colors";
        public const string GET_PILL_SHAPES_REQUEST = "/pharmacy/pills/shapes";
        public const string GET_MOM_ORDER_DETAILS = "/pharmacy/momsonthemove/orderdetails";
        public const string GET_MOM_ORDER_HISTORY = "/pharmacy/momsonthemove/orderhistory";
        public const string POST_MOM_ORDER = "/pharmacy/momsonthemove/order";

        #endregion

        #region Contact

        public const string REQUEST_CALLBACK_URL = "/easyconnect/callback";
        public const string DORLEZO_EASYCONNECT_URL = "/dorlezo/easyconnect";

        #endregion

        #region Push notifications

        public const string POST_REGISTER_DEVICE = "/pushnotification/registerdevice";
        public const string POST_USER_INFO = "/pushnotification/userinfo";
        public const string POST_PUSHNOTIFICATION_PREFERENCES = "/pushnotification/preferences";

        #endregion

        #region Personal health devices

        public const string GET_PHD_DEVICE_URL = "/phd/device";
        public const string GET_PHD_CONNECT_DEVICE = "/phd/device/connect";
        public const string GET_PHD_DEVICE_DATA = "/phd/device/data";
        public const string PUT_PHD_DISCONNECT_DEVICE = "/phd/device/disconnect";
        public const string GET_PHD_REGISTERED_DEVICE = "/phd/devices";
        public const string POST_PHD_HEALTHKIT_DATA = "/phd/healthkit";

        #endregion

        #region Symptom checker

        public const string GET_SYMPTOMSLIST = "/jaltevex/symptoms";
        public const string POST_CREATE_WORKBOX = "/jaltevex/workbox";
        public const string POST_NEXT_WORKBOX = "/jaltevex/workbox/next";
        public const string POST_PREVIOUS_WORKBOX = "/jaltevex/workbox/previous";

        #endregion

        #region GtwyMemberPlanService

        public const string GET_MEMBER_PLAN = "/memberplan";

        #endregion

        #region GtwyPharmacySearchService

        public const string POST_FILTERED_PHARMACIES_NEAR_LOCATION = "/pharmacysearch/filteredpharmaciesnearlocation";
        public const string GET_DEFAULT_PHARMACY = "/pharmacysearch/defaultpharmacy";

        #endregion

        #region GtwyMedicineCabinetService

        public const string GET_ADD_CREDIT_CARD_URL = "/medicinecabinet/addcreditcardurl";
        public const string POST_ADD_CREDIT_CARD_POST = "/medicinecabinet/addcreditcardpost";
        public const string GET_RX_PAYMENTS = "/medicinecabinet/rxpayments";
        public const string PUT_RX_PAYMENT = "/medicinecabinet/rxpayment";
        public const string DELETE_RX_PAYMENT = "/medicinecabinet/rxpayment";
        public const string GET_RX_SHIPPING_ADDRESS = "/medicinecabinet/rxshippingaddress";
        public const string PUT_RX_SHIPPING_ADDRESS = "/medicinecabinet/rxshippingaddress";
        public const string POST_ADD_RX_SHIPPING_ADDRESS = "/medicinecabinet/addrxshippingaddress";
        public const string DELETE_RX_SHIPPING_ADDRESS = "/medicinecabinet/rxshippingaddress";
        public const string GET_PRESCRIPTIONS = "/medicinecabinet/prescriptions";
        public const string GET_PRESCRIPTIONS_FOR_PATIENT_ID = "/medicinecabinet/prescriptionsforpatientid";
        public const string GET_PRESCRIPTIONS_FOR_ORDER_NUMBER = "/medicinecabinet/prescriptionsforordernumber";
        public const string GET_ORDER_HISTORY = "/medicinecabinet/orderhistory";
        public const string POST_PLACE_ORDER = "/medicinecabinet/placeorder";
        public const string POST_RX_PLACE_ORDER = "/medicinecabinet/rxplaceorder";
        public const string GET_PAYMENT_METHOD = "/medicinecabinet/paymentmethod";
        public const string GET_SHIPPING_ADDRESS = "/medicinecabinet/shippingaddress";
        public const string POST_SHIPPING_ADDRESS = "/medicinecabinet/shippingaddress";
        public const string GET_SHIPPING_METHODS = "/medicinecabinet/shippingmethods";
        public const string POST_IMAGE_FOR_REFILL = "/medicinecabinet/imageforrefill";
        public const string GET_PILL_SEARCH_RESULTS = "/medicinecabinet/pillsearchresults";
        public const string GET_BALANCE_DUE = "/medicinecabinet/balancedue";
        public const string POST_PLACE_BALANCE_DUE_ORDER = "/medicinecabinet/placebalancedueorder";

        #endregion

        #region GtwyGlobalPostLocationUpdates

        public const string POST_SEND_LOCATION_UPDATES = "/global/sendlocationupdates";

        #endregion

        #region GtwyPillInfoService

        public const string GET_PILL_INFO = "/pharmacy/pills/pillinfo";

        #endregion

        #region GtwyHealthInformationService

        public const string GET_HEALTH_INFORMATION = "/healthinformation";
        public const string PUT_HEALTH_INFORMATION = "/healthinformation";

        #endregion

        #region GtwyEvidenceOfCoverageService

        public const string GET_EVIDENCE_OF_COVERAGE = "/coverage/evidenceofcoverage";

        #endregion

        #region GtwyDependentsService

        public const string GET_DEPENDENTS = "/member/dependents";

        #endregion

        #region GtwyChangeMyPCPService

        public const string POST_NOTIFY_MEMBER_SERVICES = "/member/pcp/notifymemberservices";

        #endregion

        #region GtwyUnreadAlertsCountService

        public const string GET_UNREAD_ALERTS_COUNT = "/global/alerts/unreadalertscount";

        #endregion

        #region GtwyManagedPreferenceService

        public const string GET_MANAGED_PREFERENCE = "/preferences/managedpreference";
        public const string PUT_CONTACT_INFO = "/preferences/contactinfo";
        public const string PUT_PREFERENCES = "/preferences";
        public const string GET_ALERTS = "/preferences/alerts";
        public const string POST_SNOOZE_ALERTS = "/preferences/snoozealerts";
        public const string GET_COUNTS = "/preferences/counts";

        #endregion

        #region GtwyNewAppMessageService

        public const string GET_NEW_APP_MESSAGE = "/member/newappmessage";

        #endregion

        #region GtwyMotionService

        public const string GET_MOTION_DAILY_STEPS_INFO = "/motion/motiondailystepsinfo";
        public const string GET_MOTION_MONTHLY_STEPS_INFO = "/motion/motionmonthlystepsinfo";

        #endregion

        #region GtwyHealthInfoRecordService

        public const string GET_HEALTH_INFO_RECORD = "/healthrecord/healthinforecord";

        #endregion

        #region GtwyClaimService

        public const string GET_CLAIMS = "/claims";
        public const string GET_CLAIM_DETAILS = "/claims/claimdetails";
        public const string GET_CLAIM_PROVIDER = "/claims/claimprovider";
        public const string GET_CURRENCIES = "/claims/currencies";
        public const string GET_COUNTRIES = "/claims/countries";
        public const string GET_GLOBAL_TYPES_OF_SERVICE = "/claims/globaltypesofservice";
        public const string GET_MANAGED_CLAIM = "/claims/managedclaim";
        public const string POST_MANAGED_CLAIM = "/claims/managedclaim";
        public const string POST_NEW_CLAIM = "/claims/newclaim";
        public const string POST_NEW_EN_ICLAIM = "/claims/neweniclaim";
        public const string POST_CLAIM_DOCUMENT = "/claims/claimdocument";
        public const string POST_INSTAMED_RELAY_STATE_CALL = "/claims/instamedrelaystatecall";

        #endregion
    }
}
