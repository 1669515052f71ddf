/*
 * Holds the fixed strings the app uses for analytics reporting. These are the dotted "pd." keys
 * that name each reported field, the fixed values sent under some of those keys, colon-separated
 * page names, short action names and the longer link names that pair with them. Nothing here runs:
 * every member is a public const String, so callers read them through the type name and the
 * compiler copies each value into the calling code, and a changed value reaches a caller only once
 * that caller is rebuilt. Page and link names form hierarchies, and several constants end in a
 * colon or dot so a caller can append a last segment. Many constants share identical text, so
 * choosing one name over another at a call site does not by itself make the reported string
 * different.
 */
using System;

namespace CrossCarrier.Adobe
{
    /// <summary>
    /// Declares only constants and no methods or instance state, so nothing has to be created,
    /// initialised or called first; const members are implicitly static and are read as
    /// AdobeAnalytics.NAME.
    /// </summary>
    public class AdobeAnalytics
    {

        //const
        #region key Const

        public const String BUSINESS_UNIT_KEY = "pd.content.businessUnit";
        /// <summary>
        /// Key for the app name field; its value constant is APP_NAME_VALUE, which is also the
        /// second colon segment of most page names and the first segment of the link names further
        /// down.
        /// </summary>
        public const String APP_NAME_KEY = "pd.content.appName";
        /// <summary>
        /// Key for the user type field; the value meant for it here is USER_TYPE_VERISON.
        /// </summary>
        public const String USER_TYPE_KEY = "pd.user.userType";
        /// <summary>
        /// A separate key from LOGGED_IN_KEY: both sit under "pd.user" but end in different
        /// segments, so they are two distinct fields and filling one does not fill the other.
        /// </summary>
        public const String LOGIN_STATUS_KEY = "pd.user.loginStatus";
        /// <summary>
        /// Key for the language field, paired with LANGUAGE_VALUE.
        /// </summary>
        public const String LANGUAGE_KEY = "pd.content.language";
        /// <summary>
        /// Key for the app type field; APP_TYPE_IPHONE and APP_TYPE_ANDROID are the two values
        /// defined for it.
        /// </summary>
        public const String APP_TYPE_KEY = "pd.content.appType";
        /// <summary>
        /// Sits under "pd.content.user", like the group number, plan state, gender and year of
        /// birth keys, whereas USER_TYPE_KEY and LOGIN_STATUS_KEY sit under "pd.user"; a filter on
        /// one of those prefixes does not catch the other group.
        /// </summary>
        public const String VISITOR_ID_KEY = "pd.content.user.visitorId";
        public const String LOGGED_IN_KEY = "pd.user.loggedin";
        /// <summary>
        /// Key for the SDK version field; no value constant for it is defined in this class.
        /// </summary>
        public const String SDK_VERSION_KEY = "pd.content.sdkVersion";
        /// <summary>
        /// Key under which a page name is reported; the page name constants in the PAGE region are
        /// the strings shaped for it.
        /// </summary>
        public const String PAGE_NAME_KEY = "pd.content.pageName";

        /// <summary>
        /// Starts the group of "pd.content.user" profile keys; all four hold per-user facts, so no
        /// fixed value constants exist for them here.
        /// </summary>
        public const String GROUP_NUMBER_KEY = "pd.content.user.groupNumber";
        public const String PLAN_STATE_KEY = "pd.content.user.planState";
        public const String GENDER_KEY = "pd.content.user.gender";
        public const String YEAR_OF_BIRTH_KEY = "pd.content.user.yearOfBirth";
        public const String BUSINESS_SEGMENT_KEY = "pd.content.businessSegment";
        /// <summary>
        /// First of three site section level keys; the L2 and L3 keys appear in the DHS region near
        /// the end, and level-one values such as NEW_CLAIMS_SITESECTIONL1 and OON_SITESECTIONL1 sit
        /// in the value and page regions.
        /// </summary>
        public const String SITE_SECTIONL1 = "pd.content.siteSectionL1";

        /// <summary>
        /// Key whose value constant is ADOBE_VERISON, kept as a string rather than a number so it
        /// is sent exactly as written.
        /// </summary>
        public const String ADOBE_VERISON_KEY = "pd.content.adobeVersion";


        /// <summary>
        /// Shares the "pd.actions" prefix with EVENT_KEY, the search keys, ACTION_CARD_NAME and the
        /// claim type key, so a prefix filter on "pd.actions" gathers all of them.
        /// </summary>
        public const String ACTION_KEY = "pd.actions.linkName";
        /// <summary>
        /// Key for a message topic field; it is the only key under "pd.message".
        /// </summary>
        public const String MESSAGE_KEY = "pd.message.topic";

        /// <summary>
        /// Ends in a dot so a suffix can be appended to form a full key: KPI_KEY + COMPLETE gives
        /// "pd.content.kpi.complete", the same text as KPI_KEY_COMPLETE, and KPI_KEY + NAME gives
        /// KPI_KEY_NAME.
        /// </summary>
        public const String KPI_KEY = "pd.content.kpi.";

        /// <summary>
        /// Same text as ACTION_EVENT, and the prefix of NURSE_LINE_EVENT_KEY; the constants are
        /// independent, so editing one value leaves the others as they are.
        /// </summary>
        public const String EVENT_KEY = "pd.actions.event";

        /// <summary>
        /// Each of these four equals KPI_KEY followed by one of COMPLETE, NAME, TYPE and
        /// EVENT_NAME, so a caller may use either the ready-made constant or the concatenation and
        /// get the same string.
        /// </summary>
        public const String KPI_KEY_COMPLETE = "pd.content.kpi.complete";
        public const String KPI_KEY_NAME = "pd.content.kpi.name";
        public const String KPI_KEY_TYPE = "pd.content.kpi.type";
        public const String KPI_KEY_EVENTNAME = "pd.content.kpi.eventName";

        /// <summary>
        /// Search keys share the "pd.actions.search" prefix with PROVIDER_SEARCH_API_CALL; term,
        /// type and options are three separate fields.
        /// </summary>
        public const String SEARCH_TERM = "pd.actions.search.term";
        public const String SEARCH_TYPE = "pd.actions.search.type";
        public const String SEARCH_OPTIONS = "pd.actions.search.options";

        /// <summary>
        /// DISPOSITION sits under "pd.content.event" while DISPOSITION_TYPE sits directly under
        /// "pd.content", so despite the shared word they are not parent and child keys.
        /// </summary>
        public const String DISPOSITION = "pd.content.event.disposition";
        public const String DISPOSITION_TYPE = "pd.content.dispositionType";
        /// <summary>
        /// Built from EVENT_KEY, a dot and NURSE_LINE_CLICK_ACTION: "pd.actions.event" + "." +
        /// "nurseLineClick" gives exactly this value.
        /// </summary>
        public const String NURSE_LINE_EVENT_KEY = "pd.actions.event.nurseLineClick";

        /// <summary>
        /// Key for an error message field; the provider search error labels further down are plain
        /// tokens, not "pd." keys.
        /// </summary>
        public const String ERROR_MESSAGE = "pd.content.errorMessage";

        /// <summary>
        /// Shares the "pd.actions.search" prefix with the term, type and options keys, so it is
        /// grouped with them by any prefix match.
        /// </summary>
        public const String PROVIDER_SEARCH_API_CALL = "pd.actions.search.apicall";

        /// <summary>
        /// Key for a card name under "pd.actions".
        /// </summary>
        public const String ACTION_CARD_NAME = "pd.actions.cardName";
        /// <summary>
        /// The CLAIM_TYPE_ constants in the value region hold claim kinds as bare lowercase words.
        /// </summary>
        public const String ACTION_ClAIMS_TYPE_KEY = "pd.actions.viewClaimType";
        /// <summary>
        /// Same text as EVENT_KEY; both constants yield one and the same key string.
        /// </summary>
        public const String ACTION_EVENT = "pd.actions.event";

        /// <summary>
        /// Three level keys for provider search, numbered like the site section keys; each level is
        /// a separate field.
        /// </summary>
        public const String PROVIDER_SEARCH_LEVEL1 = "pd.content.providerSearchL1";
        public const String PROVIDER_SEARCH_LEVEL2 = "pd.content.providerSearchL2";
        public const String PROVIDER_SEARCH_LEVEL3 = "pd.content.providerSearchL3";
        public const String PROVIDER_SEARCH_RESULTCOUNT = "pd.action.search.resultCount";

        /// <summary>
        /// Ends in a colon, so appending a code yields a "name:value" token; for example ERROR_CODE
        /// + "404" gives "errorcode:404".
        /// </summary>
        public const String ERROR_CODE = "errorcode:";
        /// <summary>
        /// This label and the five after it end in a colon so a value can be appended directly,
        /// e.g. PROVIDER_SEARCH_ZIPCODE_KEY + "55401" yields "zipcode:55401" and
        /// PROVIDER_SEARCH_RADIUS_KEY + "10" yields "radius:10".
        /// </summary>
        public const String PROVIDER_SEARCH_LATITUTE_KEY = "latitude:";
        public const String PROVIDER_SEARCH_LONGITUDE_KEY = "logitude:";
        public const String PROVIDER_SEARCH_RADIUS_KEY = "radius:";
        public const String PROVIDER_SEARCH_ZIPCODE_KEY = "zipcode:";
        public const String PROVIDER_SEARCH_CITY_KEY = "city:";
        public const String PROVIDER_SEARCH_STATE_KEY = "state:";
        /// <summary>
        /// Unlike the labels above, these three have no trailing colon and are camel case;
        /// PROVIDER_SEARCH_ERROR_CODE_KEY is "errorCode", which differs in case from ERROR_CODE,
        /// and ordinal string comparison treats them as different.
        /// </summary>
        public const String PROVIDER_SEARCH_ISERROR_KEY = "isError";
        public const String PROVIDER_SEARCH_ERROR_TYPE_KEY = "errorType";
        public const String PROVIDER_SEARCH_ERROR_CODE_KEY = "errorCode";

        #region Const values

        /// <summary>
        /// First colon segment of most page names in the PAGE region; the page names built from
        /// APP_NAME_VALUE alone, such as most medicine cabinet pages, do not start with it.
        /// </summary>
        public const String BUSINESS_UNIT_VALUE = "dordedex";
        /// <summary>
        /// Second segment of most page names and first segment of the link names, so
        /// "APP_NAME_VALUE:" is the common prefix shared by the links.
        /// </summary>
        public const String APP_NAME_VALUE = "health4me";
        /// <summary>
        /// Value sent under LANGUAGE_KEY.
        /// </summary>
        public const String LANGUAGE_VALUE = "en";
        /// <summary>
        /// These two values are alternatives for APP_TYPE_KEY; only these two platform values are
        /// defined here.
        /// </summary>
        public const String APP_TYPE_IPHONE = "iphone";
        public const String APP_TYPE_ANDROID = "android";
        /// <summary>
        /// LOGGED_IN_VALUE is contained in NOT_LOGGED_IN_VALUE, so a Contains or EndsWith check for
        /// the logged-in text also matches the not-logged-in text; an exact comparison keeps them
        /// apart.
        /// </summary>
        public const String LOGGED_IN_VALUE = "loggedin";
        public const String NOT_LOGGED_IN_VALUE = "not loggedin";
        /// <summary>
        /// Same text as ADD_IDCARD_SITESECTIONL1 and as the last segment of ID_CARDS_LIST.
        /// </summary>
        public const String ID_CARDS = "id cards";

        /// <summary>
        /// Value for ADOBE_VERISON_KEY, held as a string.
        /// </summary>
        public const String ADOBE_VERISON = "4.4.2";
        /// <summary>
        /// Value for USER_TYPE_KEY despite its name.
        /// </summary>
        public const String USER_TYPE_VERISON = "consumer";
        /// <summary>
        /// START and COMPLETE are appended as last segments elsewhere: ID_CARDS_LIST + ":add a
        /// card:" + START gives ADD_ID_CARD_START, and SEND_MESSAGE_SITE_SECTIONL1 + ":" + COMPLETE
        /// gives SEND_MESSAGE_EVENT_NAME_COMPLETE.
        /// </summary>
        public const String START = "start";
        public const String COMPLETE = "complete";

        /// <summary>
        /// These four words are the suffixes that turn KPI_KEY into the KPI_KEY_ constants; EVENT
        /// is also the last segment of EVENT_KEY.
        /// </summary>
        public const String TYPE = "type";
        public const String EVENT_NAME = "eventName";
        public const String NAME = "name";
        public const String EVENT = "event";


        #endregion

        #endregion

        #region PAGE

        /// <summary>
        /// Page names take the form BUSINESS_UNIT_VALUE, colon, APP_NAME_VALUE, colon, then one or
        /// more page segments; this one has the single segment "home", which also heads GE_BABIES
        /// and the personal health device pages.
        /// </summary>
        public const String DASHBOARD = "dordedex:health4me:home";
        /// <summary>
        /// Sits directly under the app segment, not under a section such as "settings".
        /// </summary>
        public const String CHANGEMYPCP = "dordedex:health4me:change my pcp";

        /// <summary>
        /// Parent text of the MESSAGES_ page names in the messages region; each of those begins
        /// with this value followed by a colon.
        /// </summary>
        public const String SECURE_MESSAGES_LIST = "dordedex:health4me:messages";
        /// <summary>
        /// Provider pages here use "provider details" and "provider search filter" as single
        /// segments, unlike the deeper search hierarchy further down.
        /// </summary>
        public const String PROVIDER_DETAILS = "dordedex:health4me:provider details";
        public const String PROVIDER_SEARCH_FILTER = "dordedex:health4me:provider search filter";

        /// <summary>
        /// ID_CARDS_LIST + ":add a card:start" gives ADD_ID_CARD_START and + ":add a card:complete"
        /// gives ADD_ID_CARD_COMPLETE, so the start and complete pages differ only in their last
        /// segment.
        /// </summary>
        public const String ID_CARDS_LIST = "dordedex:health4me:id cards";
        public const String ADD_ID_CARD_START = "dordedex:health4me:id cards:add a card:start";
        public const String ADD_ID_CARD_COMPLETE = "dordedex:health4me:id cards:add a card:complete";

        /// <summary>
        /// Prefix of the settings sub-pages: SETTINGS + ":privacy" equals SETTINGS_PRIVACY, and the
        /// EPMP_ settings pages in the ePMP region extend it the same way.
        /// </summary>
        public const String SETTINGS = "dordedex:health4me:settings";
        public const String SETTINGS_PRIVACY = "dordedex:health4me:settings:privacy";
        public const String SETTINGS_TERMS_OF_USE = "dordedex:health4me:settings:terms of use";
        public const String SETTINGS_HEALTH_SAFE_ID = "dordedex:health4me:settings:health safe id";


        //moms on the move screen
        public const String MOMS_ORDER_HISTORY = "dordedex:health4me:moms on the move:order history";
        /// <summary>
        /// Every page in this group begins with the "moms on the move" segment under the app
        /// segment, so a StartsWith check on that prefix selects the whole group.
        /// </summary>
        public const String MOMS_CREATE_ORDER = "dordedex:health4me:moms on the move:create new order";
        public const String MOMS_THANK_YOU = "dordedex:health4me:moms on the move:order thankyou";
        public const String MOMS_ORDER_DETAIL = "dordedex:health4me:moms on the move:order detail";
        public const String MOMS_INFO_FRAG = "dordedex:health4me:moms on the move:information screen";
        public const String MOMS_MOTHERS_ORDER = "dordedex:health4me:moms on the move:moms order";
        public const String MOMS_BABYS_ORDER = "dordedex:health4me:moms on the move:babys order";
        public const String MOMS_ECOMMERCE_VIEW = "dordedex:health4me:moms on the move:ecommerce screen";
        public const String MOMS_DELIVERY_VIEW = "dordedex:health4me:moms on the move:delivery screen";
        /// <summary>
        /// Sits directly under the app segment, apart from the moms on the move group above.
        /// </summary>
        public const String MATERNITY = "dordedex:health4me:maternity";

        /// <summary>
        /// A single-segment page under the app segment.
        /// </summary>
        public const String INCENTIVES_SCREEN_VIEW = "dordedex:health4me:incentives";

        #region Health and Welness
        /// <summary>
        /// The next constant is this value plus one more colon segment, so a StartsWith check on it
        /// matches both.
        /// </summary>
        public const String VIEW_ALL_ACCOUNTS = "dordedex:health4me:accounts:view all accounts";
        public const String ACCOUNTS_SYNEVAN_BANK_CLICK = "dordedex:health4me:accounts:view all accounts:open synevan bank";

        /// <summary>
        /// These five use the segment "health wellness", while HW_TRACKER below uses "health and
        /// wellness", so a prefix match on one set does not pick up the other.
        /// </summary>
        public const String WELLNESS_DORDEDEX_MOTION_CLICK = "dordedex:health4me:health wellness:open DORDEDEX Motion app";
        public const String WELLNESS_DORDEDEX_MOTION_LEARN_MORE_CLICK = "dordedex:health4me:health wellness:DORDEDEX Motion learn more";
        public const String WELLNESS_DORDEDEX_MOTION_DETAILS_CLICK = "dordedex:health4me:health wellness:view motion details";
        /// <summary>
        /// WELLNESS_DORDEDEX_MOTION_DETAILS_CLICK + ":daily" gives this value, and + ":monthly"
        /// gives the next one.
        /// </summary>
        public const String WELLNESS_DORDEDEX_MOTION_DETAILS_DAILY_CLICK = "dordedex:health4me:health wellness:view motion details:daily";
        public const String WELLNESS_DORDEDEX_MOTION_DETAILS_MONTHLY_CLICK = "dordedex:health4me:health wellness:view motion details:monthly";


        /// <summary>
        /// Same text as COVERAGES in the Explanation Of Benefits region.
        /// </summary>
        public const String VIEW_ALL_COVERAGE = "dordedex:health4me:coverage:view all coverage";

        /// <summary>
        /// Uses the "health and wellness" segment, unlike the wellness constants above.
        /// </summary>
        public const String HW_TRACKER = "dordedex:health4me:health and wellness:view my tracker";

        #endregion

        #region MESSAGES
        /// <summary>
        /// Sits directly under the app segment rather than under "messages", so it does not share
        /// the SECURE_MESSAGES_LIST prefix.
        /// </summary>
        public const String COMPOSE_MESSAGE_VIEW = "dordedex:health4me:compose message";
        /// <summary>
        /// Same text as RECOMMENDED_CARE further down.
        /// </summary>
        public const String MESSAGES_RC = "dordedex:health4me:messages:recommended care";
        public const String MESSAGES_INBOX = "dordedex:health4me:messages:inbox";
        /// <summary>
        /// MESSAGES_FOLDER + ":sent", ":archive" and ":flagged" give the three folder pages that
        /// follow.
        /// </summary>
        public const String MESSAGES_FOLDER = "dordedex:health4me:messages:folders";
        public const String MESSAGES_FOLDER_SENT = "dordedex:health4me:messages:folders:sent";
        public const String MESSAGES_FOLDER_ARCHIVE = "dordedex:health4me:messages:folders:archive";
        public const String MESSAGES_FOLDERS_FLAGGED = "dordedex:health4me:messages:folders:flagged";
        /// <summary>
        /// This and MESSAGES_COMPLETE both extend SEND_MESSAGE_ACTION_NAME_COMPLETE with ":" +
        /// START and ":" + COMPLETE respectively.
        /// </summary>
        public const String MESSAGES_FOLDERS_START = "dordedex:health4me:messages:new message:start";
        public const String MESSAGES_COMPLETE = "dordedex:health4me:messages:new message:complete";

        #endregion

        #region Claims 
        /// <summary>
        /// The claims pages share the "claims" third segment, which equals
        /// NEW_CLAIMS_SITESECTIONL1.
        /// </summary>
        public const String CLAIMS_VIEW_ALL = "dordedex:health4me:claims:view all claims";
        public const String CLAIMS_DETAILS = "dordedex:health4me:claims:claim details";
        /// <summary>
        /// CLAIMS_DETAILS + ":eob" gives this value; CLAIMS_DETAILS_DENTAL is CLAIMS_DETAILS plus "
        /// dental" with a space, so a StartsWith check on CLAIMS_DETAILS also matches both dental
        /// pages.
        /// </summary>
        public const String CLAIMS_DETAILS_EOB = "dordedex:health4me:claims:claim details:eob";
        public const String CLAIMS_DETAILS_DENTAL = "dordedex:health4me:claims:claim details dental";
        public const String CLAIMS_DETAILS_DENTAL_EOB = "dordedex:health4me:claims:claim details dental:eob";
        /// <summary>
        /// The start page ends ":new claim:start" and CLAIMS_SUBMIT_COMPLETE ends ":new
        /// claim:complete", so they differ only in their last segment.
        /// </summary>
        public const String CLAIMS_START = "dordedex:health4me:claims:new claim:start";
        /// <summary>
        /// The review pages end in ":review:e&amp;i" and ":review:global", whereas
        /// NEW_CLAIM_EANDI_ACTION_NAME and NEW_CLAIM_GLOBAL_ACTION_NAME join those words to "new
        /// claim" with a space.
        /// </summary>
        public const String CLAIMS_REVIEW_EANDI = "dordedex:health4me:claims:new claim:review:e&i";
        public const String CLAIMS_REVIEW_GLOBAL = "dordedex:health4me:claims:new claim:review:global";
        #endregion

        #region Explanation Of Benefits
        /// <summary>
        /// Same text as VIEW_ALL_COVERAGE.
        /// </summary>
        public const String COVERAGES = "dordedex:health4me:coverage:view all coverage";

        /// <summary>
        /// COVERAGES_VIEW ends in "view" and the medical, dental and vision pages add " medical", "
        /// dental" and " vision" with a space, so a StartsWith check on COVERAGES_VIEW matches all
        /// three.
        /// </summary>
        public const String COVERAGES_MENU = "dordedex:health4me:coverage:coverages menu";

        public const String COVERAGES_MEDICAL = "dordedex:health4me:coverage:view medical";

        public const String COVERAGES_DENTAL = "dordedex:health4me:coverage:view dental";

        public const String COVERAGES_VISION = "dordedex:health4me:coverage:view vision";

        public const String COVERAGES_VIEW = "dordedex:health4me:coverage:view";
        #endregion

        #region Medicine cabinet
        public const String MEDICINE_CABINET = "dordedex:health4m2:medicine cabinet";

        /// <summary>
        /// Unlike the medicine cabinet constants after it, this one begins with
        /// BUSINESS_UNIT_VALUE.
        /// </summary>
        public const String MEDICINE_CABINET_VIEW = "dordedex:health4me:prescriptions:medicine cabinet:view";

        /// <summary>
        /// From here most medicine cabinet page names begin with APP_NAME_VALUE alone, so a filter
        /// on the full BUSINESS_UNIT_VALUE:APP_NAME_VALUE prefix does not match them.
        /// </summary>
        public const String MEDICINE_CABINET_BILLING_SHIPPING = "health4me:prescriptions:medicine cabinet:billing and shipping";

        public const String MEDICINE_CABINET_BILLING_SHIPPING_CC_SUMMARY = "health4me:prescriptions:medicine cabinet:billing and shipping credit card summary";

        /// <summary>
        /// Same text as SETTINGS_BILLINGSHIPPING_CREDITCARD_EDIT in the Credit Card region.
        /// </summary>
        public const String MEDICINE_CABINET_BILLING_SHIPPING_CC_EDIT = "health4me:settings:billing and shipping:credit card summary:edit card";

        /// <summary>
        /// Same text as SETTINGS_BILLINGSHIPPING_CREDITCARD_ADD in the Credit Card region.
        /// </summary>
        public const String MEDICINE_CABINET_ADD_CC = "health4me:settings:billing and shipping:credit card summary:add card";

        /// <summary>
        /// The checkout pages share the "medicine cabinet:checkout" segments but, unlike the
        /// neighbouring pages, do not include the "prescriptions" segment.
        /// </summary>
        public const String MEDICINE_CABINET_CHECKOUT = "health4me:medicine cabinet:checkout:checkout";

        public const String MEDICINE_CABINET_CHECKOUT_SUMMARY = "health4me:medicine cabinet:checkout:checkout summary";

        public const String MEDICINE_CABINET_CHECKOUT_CC_SHIPPING_SUMMARY = "health4me:medicine cabinet:checkout:checkout summary";

        /// <summary>
        /// These checkout pages do include "prescriptions" before "medicine cabinet:checkout", so
        /// they and MEDICINE_CABINET_CHECKOUT do not share a common string prefix.
        /// </summary>
        public const String MEDICINE_CABINET_EDIT_ADDRESS = "health4me:prescriptions:medicine cabinet:checkout:edit billing address";

        public const String MEDICINE_CABINET_ADD_SHIPPING = "health4me:prescriptions:medicine cabinet:checkout:add shipping method";

        public const String MEDICINE_CABINET_CHECKOUT_SHIPPING_ADD_SUMMARYPAGE = "health4me:prescriptions:medicine cabinet:checkout:shipping address summary page";

        public const String MEDICINE_CABINET_EDIT_SHIPPING = "health4me:prescriptions:medicine cabinet:checkout:change shipping method";

        public const String MEDICINE_CABINET_EDIT_SHIPPING_ADD = "health4me:prescriptions:medicine cabinet:checkout:edit shipping address";

        /// <summary>
        /// Prefixing BUSINESS_UNIT_VALUE and a colon to this value gives
        /// MEDICINE_CABINET_DETAILS_VIEW exactly.
        /// </summary>
        public const String MEDICINE_CABINT_ORDER_DETAILS = "health4me:prescriptions:medicine cabinet:order details";

        public const String MEDICINE_CABINET_CONFIRMATION = "health4me:prescriptions:medicine cabinet:order confirmation";

        public const String MEDICINE_CABINET_NO_CREDIT_CARD = "health4me:prescriptions:medicine cabinet:no credit card on file";

        /// <summary>
        /// The refill start and complete pages differ only in their last words, "refill scan start"
        /// and "refill scan complete".
        /// </summary>
        public const String MEDICINE_CABINET_REFILL_VIEW_START = "health4me:prescriptions:medicine cabinet:refill scan start";

        public const String MEDICINE_CABINET_REFILL_VIEW_END = "health4me:prescriptions:medicine cabinet:refill scan complete";

        public const String MEDICINE_CABINET_ADD_PRESCRIPTION_START = "health4me:prescriptions:medicine cabinet:add prescripton:start";

        public const String MEDICINE_CABINET_ADD_PRESCRIPTION_COMPLETE = "health4me:prescriptions:medicine cabinet:add prescripton:complete";

        /// <summary>
        /// The identify pill pages branch into start, complete and two search outcome pages that
        /// all share the "identify pill" segment.
        /// </summary>
        public const String MEDICINE_CABINET_IDENTIfY_PILL_START = "health4me:prescriptions:medicine cabinet:identify pill:start";

        public const String MEDICINE_CABINET_IDENTIFY_PILL_COMPLETE = "health4me:prescriptions:medicine cabinet:identify pill:complete";

        public const String MEDICINE_CABINET_IDENTIFY_PILL_COMPLETE_WITH_RESULTS = "health4me:prescriptions:medicine cabinet:identify pill:search complete with results ";

        /// <summary>
        /// The no-results page and the with-results page above share the text "search complete
        /// with" and differ only after it.
        /// </summary>
        public const String MEDICINE_CABINET_IDENTIFY_PILL_COMPLETE_WITH_NO_RESULTS = "health4me:prescriptions:medicine cabinet:identify pill:search complete with no results";

        /// <summary>
        /// Equals BUSINESS_UNIT_VALUE + ":" + MEDICINE_CABINT_ORDER_DETAILS.
        /// </summary>
        public const String MEDICINE_CABINET_DETAILS_VIEW = "dordedex:health4me:prescriptions:medicine cabinet:order details";

        #endregion

        #region Member Handbook
        /// <summary>
        /// A single page for the member handbook section.
        /// </summary>
        public const String MEMBER_HANDBOOK_SCREEN = "dordedex:health4me:member handbook:view";
        #endregion


        #region PCP Gaps in Care

        /// <summary>
        /// Lies under the "mypcp" segment, which no other page here uses.
        /// </summary>
        public const String CALL_MEMBER_SERVICES = "dordedex:health4me:mypcp:call member services";

        #endregion 

        #region home Page   

        /// <summary>
        /// Ends in a colon so a banner name can be appended as the last segment, e.g.
        /// APP_BANNER_CLICK + "summer" yields ".../banner:summer".
        /// </summary>
        public const String APP_BANNER_CLICK = "dordedex:health4me:banner:";

        #endregion 

        #region Search

        /// <summary>
        /// Equals SEARCH_PROVIDER + "home"; all search pages share SEARCH_PROVIDER as their prefix.
        /// </summary>
        public const String HOME_SEARCH_VIEW = "dordedex:health4me:search:home";

        public const String REGION_SELECTION_SEARCH_VIEW = "dordedex:health4me:search:region selection";

        /// <summary>
        /// A direct child of the "search" segment, like REGION_SELECTION_SEARCH_VIEW above.
        /// </summary>
        public const String QUICK_CARE_SEARCH_VIEW = "dordedex:health4me:search:quick care";

        /// <summary>
        /// Parent of the PLACES_ pages; each of them begins with this value followed by a colon.
        /// </summary>
        public const String PLACES_SEARCH_VIEW = "dordedex:health4me:search:places";

        /// <summary>
        /// Parent of the PEOPLE_ pages; each of them begins with this value followed by a colon.
        /// </summary>
        public const String PEOPLE_SEARCH_VIEW = "dordedex:health4me:search:people";
      
        public const String ESTIMATED_DRUG_COST_SEARCH_VIEW = "dordedex:health4me:search:estimated drug cost";

        /// <summary>
        /// Extends ESTIMATED_DRUG_COST_SEARCH_VIEW with ":lower cost alternatives"; the next
        /// constant is the action name for the same step and is a bare phrase with no prefix.
        /// </summary>
        public const String ESTIMATED_DRUG_COST_LOWER_COST_ALTERNATIVES_VIEW = "dordedex:health4me:search:estimated drug cost:lower cost alternatives";

        public const String ESTIMATED_DRUG_COST_LOWER_COST_ALTERNATIVES_ACTION = "lower cost alternatives click";

        /// <summary>
        /// The health cost page and its lower cost alternatives child follow the same pattern as
        /// the drug cost pair above.
        /// </summary>
        public const String ESTIMATED_HEALTH_COST_SEARCH_VIEW = "dordedex:health4me:search:estimated health cost";

        public const String ESTIMATED_HEALTH_COST_LOWER_COST_ALTERNATIVES_VIEW = "dordedex:health4me:search:estimated health cost:lower cost alternatives";

        /// <summary>
        /// Parent of the three virtual visit pages that follow; each appends one colon segment.
        /// </summary>
        public const String VIRTUAL_VISIT_SEARCH_VIEW = "dordedex:health4me:search:virtual visits";

        public const String DOCTOR_ON_DEMAND_SEARCH_VIEW = "dordedex:health4me:search:virtual visits:doctor on demand";

        public const String AMWELL_SEARCH_VIEW = "dordedex:health4me:search:virtual visits:amwell";

        public const String NOWCLINIC_SEARCH_VIEW = "dordedex:health4me:search:virtual visits:nowclinic";

        /// <summary>
        /// PLACES_CLINICS_VIEW + ":convenience" and + ":urgent care" give the two clinic sub-pages
        /// further down.
        /// </summary>
        public const String PLACES_CLINICS_VIEW = "dordedex:health4me:search:places:clinics";

        public const String PLACES_HOSPITALS_VIEW = "dordedex:health4me:search:places:hospitals";

        /// <summary>
        /// Uses the segment "speciality centers"; all specialty center sub-pages begin with this
        /// value followed by a colon.
        /// </summary>
        public const String PLACES_SPECIALTY_CENTERS_VIEW = "dordedex:health4me:search:places:speciality centers";

        /// <summary>
        /// A sibling of the clinic, hospital and specialty center pages, one segment below
        /// PLACES_SEARCH_VIEW.
        /// </summary>
        public const String PLACES_PHARMACY_SEARCH_VIEW = "dordedex:health4me:search:places:pharmacy search";

        public const String PLACES_MEDICAL_SUPPLIERS_VIEW = "dordedex:health4me:search:places:medical suppliers";

        public const String PLACES_CONVENIENCE_CLINICS_VIEW = "dordedex:health4me:search:places:clinics:convenience";

        public const String PLACES_URGENT_CARE_CLINICS_VIEW = "dordedex:health4me:search:places:clinics:urgent care";

        /// <summary>
        /// From here to the urgent care centers page, every constant starts with
        /// PLACES_SPECIALTY_CENTERS_VIEW plus a colon; some then have a space before their last
        /// words, so exact matching must keep that space.
        /// </summary>
        public const String PLACES_BIRTHING_VIEW = "dordedex:health4me:search:places:speciality centers:birthing specialty center";

        public const String PLACES_BLOOD_VIEW = "dordedex:health4me:search:places:speciality centers:blood specialty center";

        public const String PLACES_COMMUNITY_CLINIC_VIEW = "dordedex:health4me:search:places:speciality centers: community specialty center";

        public const String PLACES_DIAGNOSTIC_TREATMENT_VIEW = "dordedex:health4me:search:places:speciality centers:diagnostic specialty center";

        public const String PLACES_DAYCARE_ASSISTED_VIEW = "dordedex:health4me:search:places:speciality centers:daycare specialty center";

        public const String PLACES_DIABETES_EDUCATION_VIEW = "dordedex:health4me:search:places:speciality centers:diabetes specialty center";

        public const String PLACES_DIALYSIS_VIEW = "dordedex:health4me:search:places:speciality centers: dialysis specialty center"; 

        public const String PLACES_HOMEHEALTHCARE_VIEW = "dordedex:health4me:search:places:speciality centers: home health specialty center";

        public const String PLACES_HOSPICE_VIEW = "dordedex:health4me:search:places:speciality centers: hospice specialty center";

        public const String PLACES_LABORATORY_VIEW = "dordedex:health4me:search:places:speciality centers: lab specialty center";

        public const String PLACES_MEDICAL_IMAGING_VIEW = "dordedex:health4me:search:places:speciality centers: medical imaging specialty center";

        public const String PLACES_MEDICAL_SUPPIES_AND_EQUIPMENT_VIEW = "dordedex:health4me:search:places:speciality centers: medical supplies and equipment specialty center";

        public const String PLACES_REHABILITATION_VIEW = "dordedex:health4me:search:places:speciality centers: rehabilitation specialty center";

        public const String PLACES_SPECIALTY_VIEW = "dordedex:health4me:search:places:speciality centers: speciality specialty center";

        public const String PLACES_SURGICAL_VIEW = "dordedex:health4me:search:places:speciality centers: surgical specialty center";

        public const String PLACES_URGENT_CARE_CENTER_CLINIC_VIEW = "dordedex:health4me:search:places:speciality centers: urgent care centers and clinic specialty center";

        /// <summary>
        /// These three are direct children of PLACES_SEARCH_VIEW, not of the specialty centers
        /// page.
        /// </summary>
        public const String PLACES_MENTAL_HEALTH_SUBSTANCE = "dordedex:health4me:search:places:mental health and substance abuse";

        public const String PLACES_VISION_CENTERS = "dordedex:health4me:search:places:vision centers";

        public const String PLACES_DENTAL_CENTERS = "dordedex:health4me:search:places:dental care";

        /// <summary>
        /// PEOPLE_SEARCH_VIEW + ":primary care" gives this value, and appending ":pcp" to it gives
        /// PEOPLE_PRIMARY_CARE_PCP_VIEW.
        /// </summary>
        public const String PEOPLE_PRIMARY_CARE_VIEW = "dordedex:health4me:search:people:primary care";

        /// <summary>
        /// The "specialty care" pages further down do not begin with this constant's text, so a
        /// StartsWith check on it does not match them.
        /// </summary>
        public const String PEOPLE_SPECIALTY_VIEW = "dordedex:health4me:search:people:speciality";

        public const String PEOPLE_BEHAVIORAL_VIEW = "dordedex:health4me:search:people:behavioral";

        public const String PEOPLE_VIRTUAL_VIEW = "dordedex:health4me:search:people:virtual";

        /// <summary>
        /// Every primary care sub-page begins with PEOPLE_PRIMARY_CARE_VIEW plus a colon.
        /// </summary>
        public const String PEOPLE_PRIMARY_CARE_PCP_VIEW = "dordedex:health4me:search:people:primary care:pcp";

        public const String PEOPLE_PRIMARY_CARE_FAMILY_DOCTOR_VIEW = "dordedex:health4me:search:people:primary care:family doctor";

        public const String PEOPLE_GENERALISTS_VIEW = "dordedex:health4me:search:people:primary care:generalists";

        public const String PEOPLE_INTERNIST_VIEW = "dordedex:health4me:search:people:primary care:internist";

        public const String PEOPLE_OBGYN_VIEW = "dordedex:health4me:search:people:primary care:obgyn";

        public const String PEOPLE_OBSTETRICIAN_VIEW = "dordedex:health4me:search:people:primary care:obstetrician";

        public const String PEOPLE_PEDIATRIC_GENERAL_VIEW = "dordedex:health4me:search:people:primary care:pediatric general";

        public const String PEOPLE_OTHER_SPECIALITIES_VIEW = "dordedex:health4me:search:people:primary care:other physicians";

        /// <summary>
        /// From here to the urologist page, all names share the prefix PEOPLE_SEARCH_VIEW +
        /// ":specialty care:" and differ only in their last segment.
        /// </summary>
        public const String PEOPLE_ACUPUNCTURE_VIEW = "dordedex:health4me:search:people:specialty care:acupuncture";

        public const String PEOPLE_ALLERGIST_VIEW = "dordedex:health4me:search:people:specialty care:allergist";

        public const String PEOPLE_ANATOMIC_AND_CLINICAL_VIEW = "dordedex:health4me:search:people:specialty care:anatomic and clinical";

        public const String PEOPLE_AUDIOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:audiologist";

        public const String PEOPLE_CARDIOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:cardiologist";

        public const String PEOPLE_CHIROPRACTER_VIEW = "dordedex:health4me:search:people:specialty care:chiropracter";

        public const String PEOPLE_CLINICAL_GENETICIST_VIEW = "dordedex:health4me:search:people:specialty care:clinical geneticist";

        public const String PEOPLE_CRITICAL_URGENT_CARE_VIEW = "dordedex:health4me:search:people:specialty care:critical urgent care";

        public const String PEOPLE_DERMATOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:dermatologist";

        public const String PEOPLE_ENDOCRINOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:endocrinologist";

        public const String PEOPLE_GASTROENTEROLOGY_VIEW = "dordedex:health4me:search:people:specialty care:gastroenterology";

        public const String PEOPLE_GERIATRICIAN_VIEW = "dordedex:health4me:search:people:specialty care:geriatrician";

        public const String PEOPLE_GYNECOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:gynecologist";

        public const String PEOPLE_HEMATOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:hematologist";

        public const String PEOPLE_HOSPITALIST_VIEW = "dordedex:health4me:search:people:specialty care:hospitalist";

        public const String PEOPLE_INFECTIOUS_DISEASE_VIEW = "dordedex:health4me:search:people:specialty care:infectious disease";

        public const String PEOPLE_MASSAGE_THERAPIST_VIEW = "dordedex:health4me:search:people:specialty care:massage therapist";

        public const String PEOPLE_NEONATOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:neonatologist";

        public const String PEOPLE_NEPHROLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:nephrologist";

        public const String PEOPLE_NEUROLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:neurologist";

        public const String PEOPLE_NEUROSURGEON_VIEW = "dordedex:health4me:search:people:specialty care:neurosurgeon";

        public const String PEOPLE_NUCLEAR_MEDICINE_DOCTOR_VIEW = "dordedex:health4me:search:people:specialty care:nuclear medicine doctor";

        public const String PEOPLE_NUTRITIONIST_VIEW = "dordedex:health4me:search:people:specialty care:nutritionist";

        /// <summary>
        /// Ends in the same segment as PEOPLE_OBSTETRICIAN_VIEW but sits under "specialty care"
        /// rather than "primary care", so the two are different strings.
        /// </summary>
        public const String PEOPLE_OBSTETRICIAN_SPECIALTY_VIEW = "dordedex:health4me:search:people:specialty care:obstetrician";

        public const String PEOPLE_OCCUPATIONAL_MEDICINE_DOCTOR_VIEW = "dordedex:health4me:search:people:specialty care:occupational medicine doctor";

        public const String PEOPLE_ONCOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:oncologist";

        public const String PEOPLE_OPHTHALMOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:ophthalmologist";

        public const String PEOPLE_OPTOMETRIST_VIEW = "dordedex:health4me:search:people:specialty care:optometrist";

        public const String PEOPLE_ORAL_AND_MAXILLOFACIAL_VIEW = "dordedex:health4me:search:people:specialty care:oral and maxillofacial";

        public const String PEOPLE_ORTHOPEDIC_SURGEON_VIEW = "dordedex:health4me:search:people:specialty care:orthopedic surgeon";

        public const String PEOPLE_ORTHOPEDIST_VIEW = "dordedex:health4me:search:people:specialty care:orthopedist ";

        public const String PEOPLE_OTOLARYNGOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:otolaryngologist";

        public const String PEOPLE_PATHOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:pathologist specialty";

        public const String PEOPLE_PEDIATRIC_SPECIALIST_VIEW = "dordedex:health4me:search:people:specialty care:pediatric specialty";

        public const String PEOPLE_PEDIATRICIAN_VIEW = "dordedex:health4me:search:people:specialty care:pediatrician";

        public const String PEOPLE_PHYSICAL_THERAPIST_VIEW = "dordedex:health4me:search:people:specialty care:physical therapist";

        public const String PEOPLE_PLASTIC_SURGEON_VIEW = "dordedex:health4me:search:people:specialty care:plastic surgeon";

        public const String PEOPLE_PODIATRIST_VIEW = "dordedex:health4me:search:people:specialty care:podiatrist";

        public const String PEOPLE_PULMONOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:pulmonologist";

        public const String PEOPLE_RADIOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:radiologist";

        public const String PEOPLE_RHEUMATOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:rheumatologist";

        public const String PEOPLE_SLEEP_STUDY_VIEW = "dordedex:health4me:search:people:specialty care:sleep study";

        public const String PEOPLE_SPEECH_PATHOLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:speech pathologist";

        public const String PEOPLE_SPORTS_MEDICINE_PHYSICIAN_VIEW = "dordedex:health4me:search:people:specialty care:sports medicine physician";

        public const String PEOPLE_SURGEON_VIEW = "dordedex:health4me:search:people:specialty care:surgeon";

        public const String PEOPLE_UROLOGIST_VIEW = "dordedex:health4me:search:people:specialty care:urologist";

        /// <summary>
        /// Paired in meaning with PEOPLE_VISION_CARE_ACTION and VISION_CARE_LINK in the Vision
        /// Center region.
        /// </summary>
        public const String PEOPLE_VISION_CARE = "dordedex:health4me:search:people:vision care";

        public const String PEOPLE_DENTAL_CARE = "dordedex:health4me:search:people:dental care";

        #endregion

        #region New SecureChat page URI

        /// <summary>
        /// CONTACT_US_SCREEN + ":call me now" gives CONTACT_US_TALK_WITH_US_SCREEN, and its last
        /// segment equals CONTACT_US_CALL_ME_NOW; the nurse line and call me later pages follow the
        /// same pattern.
        /// </summary>
        public const String CONTACT_US_SCREEN = "dordedex:health4me:contact us";

        public const String CONTACT_US_NURSELINE_SCREEN = "dordedex:health4me:contact us:talk with a nurse";

        public const String CONTACT_SCHEDULE_CALLBACK_SCREEN = "dordedex:health4me:contact us:call me later";

        public const String CONTACT_US_TALK_WITH_US_SCREEN = "dordedex:health4me:contact us:call me now";

        public const String CONTACT_US_EMAIL = "dordedex:health4me:contact us:email";

        public const String CONTACT_US_CHAT = "dordedex:health4me:contact us:chat";

        /// <summary>
        /// Differs from PROVIDER_SEARCH_RESULTS_PAGE, which uses "provider search" rather than
        /// "search" as its section.
        /// </summary>
        public const String SEARCH_RESULTS_SCREEN = "dordedex:health4me:search:search results";

        #endregion

        /// <summary>
        /// This and the two personal health device pages sit under the "home" segment used by
        /// DASHBOARD.
        /// </summary>
        public const String GE_BABIES = "dordedex:health4me:home:ge babies";

        public const String PERSONAL_HEALTH_DEVICE = "dordedex:health4me:home:personal health devices";

        public const String PERSONAL_HEALTH_DEVICE_DETAILS = "dordedex:health4me:home:personal health device details";

        /// <summary>
        /// Ends in a colon so a search page segment can be appended; SEARCH_PROVIDER + "home"
        /// equals HOME_SEARCH_VIEW.
        /// </summary>
        public const String SEARCH_PROVIDER = "dordedex:health4me:search:";

        #region Payment history
        /// <summary>
        /// Both payment pages sit under the "claims" segment, next to the other claims pages.
        /// </summary>
        public const String PAYMENT_HISTORY = "dordedex:health4me:claims:payment history";

        public const String PAYMENT_ACCOUNT = "dordedex:health4me:claims:payment account";

        #endregion

        /// <summary>
        /// The three global pages sit directly under the app segment;
        /// DESTINATION_INTELLIGENCE_VALUE equals the last segment of the second.
        /// </summary>
        public const String GLOBAL_ASSISTANCE_SERVICE_REQUEST = "dordedex:health4me:assistance service request";

        public const String GLOBAL_DESTINATION_INTELLIGENCE = "dordedex:health4me:destination intelligence";

        public const String GLOBAL_EMERGENCY = "dordedex:health4me:emergency";

        public const String RECOMMENDED_LINKS = "dordedex:health4me:recommended links";

        /// <summary>
        /// Same text as MESSAGES_RC; RECOMMENDED_CARE_DETAIL adds " detail" with a space, so a
        /// StartsWith check on this value matches both.
        /// </summary>
        public const String RECOMMENDED_CARE = "dordedex:health4me:messages:recommended care";

        public const String RECOMMENDED_CARE_DETAIL = "dordedex:health4me:messages:recommended care detail";

        /// <summary>
        /// The detail page is this value plus " detail", the same space-joined pattern used by the
        /// epmp and recommended care detail pages.
        /// </summary>
        public const String HEALTH_INFORMATION_NOTIFICATIONS = "dordedex:health4me:messages:health information 4 you";

        public const String HEALTH_INFORMATION_NOTIFICATION_DETAIL = "dordedex:health4me:messages:health information 4 you detail";

        /// <summary>
        /// NOTIFICATIONS + ":healthEnote" gives NOTIFICATION_HEALTHENOTE_DETAIL.
        /// </summary>
        public const String NOTIFICATIONS = "dordedex:health4me:inbox:notifications";

        public const String NOTIFICATION_NBA_DETAIL = "dordedex:health4me:inbox:notifications:health4information4you";

        public const String NOTIFICATION_HEALTHENOTE_DETAIL = "dordedex:health4me:inbox:notifications:healthEnote";

        /// <summary>
        /// Same text as OON_NOTIFICATION_DETAIL in the link region; its third segment "alerts"
        /// equals OON_SITESECTIONL1.
        /// </summary>
        public const String NOTIFICATION_OON_DETAIL = "dordedex:health4me:alerts:your provider may be out of network";

        public const String OON_SITESECTIONL1 = "alerts";

        /// <summary>
        /// EPMP_NOTIFICATION_DETAIL is this value plus " detail".
        /// </summary>
        public const String EPMP_NOTIFICATIONS = "dordedex:health4me:messages:epmp";

        public const String EPMP_NOTIFICATION_DETAIL = "dordedex:health4me:messages:epmp detail";

        /// <summary>
        /// Shares everything but its last segment with CLAIMS_START.
        /// </summary>
        public const String CLAIMS_SUBMIT_COMPLETE = "dordedex:health4me:claims:new claim:complete";

        public const String ID_CARD_FAX_SUBMIT_COMPLETE = "dordedex:health4me:id cards:fax:complete";

        /// <summary>
        /// This and the login pages further down share the "login" segment under the app segment.
        /// </summary>
        public const String CONFIG_SERVER_ERROR = "dordedex:health4me:login:configServerError";

        public const String APP_RATING = "dordedex:health4me:rate this app";

        /// <summary>
        /// Uses mixed case in its last segments, while the two device state pages after it are
        /// lowercase; ordinal comparisons are case-sensitive, so the exact spelling matters.
        /// </summary>
        public const String IOS_DEVICE_JAILBROKEN_DEVICE = "dordedex:health4me:iOS:JailBrokenDevice";

        public const String DEVICE_HAS_ROOT = "dordedex:health4me:device has root access";
        public const String ACCESSIBILITY_IS_ENABLED = "dordedex:health4me:accessibility is enabled";

        public const String LOGIN_TRANSITION_PAGE = "dordedex:health4me:login:transition page";

        public const String DORLEZO_LOGIN_PAGE = "dordedex:health4me:login:dorlezo page";

        public const String GESSO_LOGIN_PAGE = "dordedex:health4me:login:sso external browser";

        public const String ASK_MAYO_HOME_PAGE = "dordedex:health4me:search:symptom search:home";

        public const String ASK_MAYO_SYMPTOM_SEARCH_PAGE = "dordedex:health4me:search:symptom search:symptom select";

        public const String ASK_MAYO_RECOMENDATION_PAGE = "dordedex:health4me:search:symptom search:disposition";

        /// <summary>
        /// Common prefix of the three symptom search pages above; each adds one colon segment such
        /// as ":home".
        /// </summary>
        public const String ASK_MAYO_SITE_SELECTION = "dordedex:health4me:search:symptom search";
        #endregion

        #region ePMP

        /// <summary>
        /// Differs from EPMP_SAVE_ACTION only in the case of "Save", so ordinal equality treats
        /// them as different strings.
        /// </summary>
        public const String EPMP_SAVE = "epmp Save";

        /// <summary>
        /// SETTINGS + ":contact information" gives this value; every ePMP page below extends
        /// SETTINGS with one segment in the same way.
        /// </summary>
        public const String EPMP_CONTACT_INFO = "dordedex:health4me:settings:contact information";

        public const String EPMP_BENEFITS_PLANS = "dordedex:health4me:settings:benefits and plans";

        public const String EPMP_BILLING = "dordedex:health4me:settings:billing and payments";

        public const String EPMP_TAX_DOCUMENTS = "dordedex:health4me:settings:tax documents";

        public const String EPMP_PHARMACY_CARE_INFORMATION = "dordedex:health4me:settings:pharmacy care information";

        public const String EPMP_OFFERS_PROGRAMS = "dordedex:health4me:settings:offers and programs";

        #endregion

        #region Secure Message Page URI

        /// <summary>
        /// Three short pages directly under the app segment; their action counterparts are the
        /// SECURE_MESSAGE_ actions in the Action Event region.
        /// </summary>
        public const String SECURE_MESSAGE_REPLY_VIEW = "dordedex:health4me:reply";

        public const String SECURE_MESSAGE_CANCEL_VIEW = "dordedex:health4me:cancel";

        public const String SECURE_MESSAGE_SEND_VIEW = "dordedex:health4me:send";
        #endregion

        /// <summary>
        /// IHR_HEALTH_RECORDS_DETAILS + ":filter" gives IHR_HEALTH_RECORDS_FILTER.
        /// </summary>
        public const String IHR_HEALTH_RECORDS_DETAILS = "dordedex:health4me:health records:health records details";

        public const String IHR_HEALTH_RECORDS_FILTER = "dordedex:health4me:health records:health records details:filter";

        #region New App Message Page URI

        /// <summary>
        /// The three new app message actions are bare phrases, while NEW_APP_MESSAGE_PAGE_TAG is a
        /// full page name.
        /// </summary>
        public const String NEW_APP_MESSAGE_REMIND_ME_LATER_ACTION = "new app message remind me later";

        public const String NEW_APP_MESSAGE_INSTALL_LATER_ACTION = "new app message install later";
        public const String NEW_APP_MESSAGE_OPEN_ACTION = "new app message open";

        public const String NEW_APP_MESSAGE_PAGE_TAG = "dordedex:health4me:new app message";

        /// <summary>
        /// Ends in a colon so a final segment can be appended; it begins with APP_NAME_VALUE, not
        /// BUSINESS_UNIT_VALUE.
        /// </summary>
        public const String NEW_APP_MESSAGE_ACTION_LINK = "health4me:new app message:";

        #endregion

        #region Credit Card


        /// <summary>
        /// Begins with APP_NAME_VALUE only; appending ":add card" or ":edit card" gives the two
        /// constants that follow, which equal MEDICINE_CABINET_ADD_CC and
        /// MEDICINE_CABINET_BILLING_SHIPPING_CC_EDIT.
        /// </summary>
        public const String SETTINGS_BILLINGSHIPPING_CREDITCARD = "health4me:settings:billing and shipping:credit card summary";

        public const String SETTINGS_BILLINGSHIPPING_CREDITCARD_ADD = "health4me:settings:billing and shipping:credit card summary:add card";

        public const String SETTINGS_BILLINGSHIPPING_CREDITCARD_EDIT = "health4me:settings:billing and shipping:credit card summary:edit card";

        #endregion
        #region RXShipping
        /// <summary>
        /// SETTINGS_RX_SHIPPINGLIST + ":add shipping" and + ":edit shipping" give the add and edit
        /// pages.
        /// </summary>
        public const String SETTINGS_RX_SHIPPINGLIST = "health4me:settings:billing and shipping:shipping summary";

        public const String SETTINGS_RX_SHIPPINGLIST_ADD_SHIPPING = "health4me:settings:billing and shipping:shipping summary:add shipping";

        public const String SETTINGS_RX_SHIPPINGLIST_EDIT_SHIPPING = "health4me:settings:billing and shipping:shipping summary:edit shipping";

        #endregion

        #region Health Cost Estimator
        public const String HEALTH_COST_ESTIMATOR = "health4me:rally hcce care cost";

        #endregion

        #region Vision Member Info

        /// <summary>
        /// Its third segment "dashboard" equals VISION_INFO_SITESECTIONL1.
        /// </summary>
        public const String VISION_MEMBER_INFO_DASHBOARD = "dordedex:health4me:dashboard:vision member info";

        #endregion

        #region Provider SearchResult 

        /// <summary>
        /// Uses "provider search" as its section, unlike SEARCH_RESULTS_SCREEN.
        /// </summary>
        public const String PROVIDER_SEARCH_RESULTS_PAGE = "dordedex:health4me:provider search:search results";

        #endregion
        #region action event

        /// <summary>
        /// Action names from here are bare phrases with no app prefix; several have a link
        /// counterpart formed as APP_NAME_VALUE + ":" + action, e.g. ALERTS_LINK.
        /// </summary>
        public const String ALERTS_ACTION = "alerts";

        public const String HP_BUTTON_ACTION = "hp button";

        public const String COVERAGE_TOGGLE_ACTION = "coverage toggle";

        public const String CLAIM_ASSOCIATE_CALL_ACTION = "claim associate call";

        /// <summary>
        /// The matching values PROVIDER_ACTION_PHONE, PROVIDER_ACTION_ADDRESS and
        /// PROVIDER_FILTER_ACTION in the value region are single words.
        /// </summary>
        public const String PROVIDER_ADDRESS_ACTIONS_ACTION = "provider address actions";

        public const String PROVIDER_SEARCH_FILTER_ACTION = "provider filter actions";

        /// <summary>
        /// SETTINGS_SWITCH_ values in the value region name the individual settings switches.
        /// </summary>
        public const String SETTINGS_CHANGES_ACTION = "setting changes";

        public const String NEW_CHAT_ACTION = "new chat";

        public const String SUBMIT_NEW_CLAIM_ACTION = "submit new claim";

        public const String CLAIM_SUBMIT_QUESTION_ACTION = "claim submit question";

        public const String CLAIM_ACTIONS_ACTION = "claim actions";

        /// <summary>
        /// The four success and error actions below combine "submit claims" with "e&amp;i" or
        /// "global" and then "success" or "error".
        /// </summary>
        public const String SUBMIT_CLAIMS_ACTION = "submit claims";

        public const String SUBMIT_CLAIMS_EANDI_SUCCESS_ACTION = "submit claims e&i success";

        public const String SUBMIT_CLAIMS_GLOBAL_SUCCESS_ACTION = "submit claims global success";

        public const String SUBMIT_CLAIMS_EANDI_ERROR_ACTION = "submit claims e&i error";

        public const String SUBMIT_CLAIMS_GLOBAL_ERROR_ACTION = "submit claims global error";

        public const String CLAIM_FILTER_ACTION = "claim filter";

        /// <summary>
        /// The three contact us completion actions each end in "complete" and match the last words
        /// of the contact us pages.
        /// </summary>
        public const String CONTACT_US_START_ACTION = "contact us start";

        public const String CONTACT_US_TALK_WITH_US_COMPLETE_ACTION = "contact us call me now complete";

        public const String CONTACT_US_SCHEDULE_CALLBACK_COMPLETE_ACTION = "contact us call me later complete";

        public const String CONTACT_US_TALK_WITH_A_NURSE_COMPLETE_ACTION = "contact us talk with a nurse complete";

        public const String CHAT_OPTIONS_ACTION = "chat options";

        public const String ESTIMATE_DRUG_COST_ACTION = "estimate drug cost";

        public const String PRIMARY_CARE_ACTION = "primary care";

        public const String FIND_PRICES_ACTION = "find prices";

        public const String CALL_US_TO_GET_STARTED_ACTION = "call us to get started";

        public const String DOCTOR_ON_DEMAND_ACTION = "doctor on demand";

        public const String AM_WELL_ACTION = "am well";

        public const String SEARCH_TERMS_ACTION = "search terms";

        public const String VISIT_NOWCLINIC_ACTION = "visit nowclinic";

        /// <summary>
        /// Same text as the last segment of COMPOSE_MESSAGE_VIEW.
        /// </summary>
        public const String COMPOSE_ACTION = "compose message";

        public const String CONTACT_US_ACTIONS_ACTION = "contact us actions";

        /// <summary>
        /// The email and fax terms actions share one link text, ID_CARD_ACTIVITIES_LINK's value, so
        /// only the action name tells them apart.
        /// </summary>
        public const String ID_CARD_ACTIVITIES_ACTION = "id card activities";

        public const String ID_CARD_EMAIL_TERMS_ACTION = "id card email terms of use";

        public const String ID_CARD_FAX_TERMS_ACTION = "id card fax terms of use";

        public const String ADD_A_CARD_ACTION = "add a card";

        public const String MAKE_A_PAYMENT_ACTION = "make a payment";

        public const String ORDER_ACTION = "order";

        public const String PROVIDERS_REQUEST_DIRECT_PAY_ACTION = "providers_request_direct_pay";

        public const String MEDICINE_CABINET_CHECKOUT_ORDER_ACTION = "medicine cabinet checkout order";

        public const String MEDICINE_CABINET_TOGGLE_ACTION = "medicine cabinet toggle";

        public const String MEDICINE_CABINET_ACTIONS_ACTION = "medicine cabinet actions";

        public const String MEDICINE_CABINET_SCAN_BAR_CODE_ACTION = "medicine cabinet scan bar code";

        public const String MEDICINE_CABINET_ORDER_REFILL_ACTION = "medicine cabinet order refill";

        public const String MEDICINE_CABINET_TAKE_PHOTO_ACTION = "medicine cabinet take a photo";

        public const String MEDICINE_CABINET_REFILL_ACTION = "refill on medicine cabinet";

        public const String MEDICINE_CABINET_RENEW_ACTION = "renew on medicine cabinet";

        public const String MEDICINE_CABINET_ENROLL_ACTION = "enroll on medicine cabinet";

        public const String MEDICINE_CABINET_CHECKOUT_ACTION = "checkout on medicine cabinet";

        public const String MEDICINE_CABINET_ADD_NEW_SCRIPT_SUBMIT_ACTION = "medicine cabinet add a new script submit";

        /// <summary>
        /// Same text as MEDICINE_CABINET_UPDATE_CC_ACTION and
        /// SETTINGS_BILLINGSHIPPING_CREDITCARD_ACTIONS_ACTION; the link name, settings or medicine
        /// cabinet, is what separates these events.
        /// </summary>
        public const String MEDICINE_CABINET_ADD_NEW_CC_ACTION = "credit card actions";

        public const String MEDICINE_CABINET_UPDATE_CC_ACTION = "credit card actions";

        /// <summary>
        /// Its link counterpart DEVICE_ADDED_LINK sits under "my devices" rather than repeating the
        /// action text.
        /// </summary>
        public const String DEVICE_ADDED_ACTION = "device added";

        /// <summary>
        /// CHANGE_PCP_LINK and CHANGE_PCP_VIEW_LINK carry the link side of this action and the
        /// schedule callback one.
        /// </summary>
        public const String CHANGE_PCP_ACTION = "change pcp click";

        public const String CHANGE_PCP_SCHEDULE_A_CALL_BACK_ACTION = "schedule a callback click";

        public const String BABY_BLOCKS_ACTION = "baby blocks click";

        public const String PLAN_OF_CARE_ACTION = "plan of care click";

        public const String CONVENIENCE_CARE_ACTION = "Conveniance Care Advantage Clicks";

        public const String SPECIALITY_DRUG_ACTION = "GE Specialty Drug Center clicks";

        public const String MESSAGE_TOPIC_ACTION = "message topic";

        /// <summary>
        /// These actions are camel case rather than spaced lowercase, so they must be matched
        /// exactly as written.
        /// </summary>
        public const String TAKE_A_PHOTO_ACTION = "takePhoto";

        public const String CLAIM_SUBMITTED_ACTION = "claimSubmitted";

        public const String SYMPTOM_SEARCH_CLICK_ACTION = "SymptomSearchClick";

        /// <summary>
        /// Appended after EVENT_KEY and a dot to form NURSE_LINE_EVENT_KEY.
        /// </summary>
        public const String NURSE_LINE_CLICK_ACTION = "nurseLineClick";

        public const String SYMPTOM_SELECTED_ACTION = "symptomSelected";

        /// <summary>
        /// App_Rating_GotoStore_ACTION equals the last segment of
        /// APP_RATING_GO_TO_APP_STORE_ACTION_LINK.
        /// </summary>
        public const String App_Rating_ACTION = "rate the app";

        public const String App_Rating_GotoStore_ACTION = "click to app store";

        /// <summary>
        /// Camel case, like the other event-style actions above.
        /// </summary>
        public const String App_Rating_Placement_ACTION = "appRatingPlacement";

        #endregion

        #region Notification & and ePMP Compose

        #region Action Event

        /// <summary>
        /// The notification link names further down end in these phrases: for example
        /// NOTIFICATION_HN_ACTION_LINK ends ":message selected" and
        /// NOTIFICATION_NBA_REMINDMELATER_ACTION_LINK ends ":remind me later".
        /// </summary>
        public const String NOTIFICATION_MESSAGESELECTED_ACTION = "message selected";

        public const String NOTIFICATION_REMINDMELATER_ACTION = "remind me later";

        public const String NOTIFICATION_WASTHISHELPFUL_ACTION = "was this helpful";

        public const String NOTIFICATION_NOTHANKYOU_ACTION = "no thank you";

        /// <summary>
        /// Contains an apostrophe, so callers that quote or escape strings must keep it intact.
        /// </summary>
        public const String NOTIFICATION_ILLFOLLOWUP_ACTION = "I'll follow up";

        public const String NOTIFICATION_TELLMEMORE_ACTION = "tell me more";

        public const String NOTIFICATION_NBA_REALAPPEAL_ACTION = "nba real appeal";

        public const String NOTIFICATION_OON_NOTINTERESTED_ACTION = "not interested";

        /// <summary>
        /// Differs from NOTIFICATION_WASTHISHELPFUL_ACTION only by the trailing question mark.
        /// </summary>
        public const String NOTIFICATION_OON_WASTHISHELPFUL_ACTION = "was this helpful?";

        /// <summary>
        /// Lowercase form, unlike EPMP_SAVE.
        /// </summary>
        public const String EPMP_SAVE_ACTION = "epmp save";

        public const String EPMP_CANX_ACTION = "epmp cancel";

        public const String EPMP_SETTINGS_ACTION = "epmp go to settings";

        /// <summary>
        /// Same text as REPLY_ACTION, and SECURE_MESSAGE_CANCEL_ACTION equals CANCEL_ACTION; either
        /// name of each pair gives the same string.
        /// </summary>
        public const String SECURE_MESSAGE_REPLY_ACTION = "Inbox Reply";

        public const String SECURE_MESSAGE_CANCEL_ACTION = "Inbox cancel compose";

        public const String SECURE_MESSAGE_SEND_ACTION = "send";

        /// <summary>
        /// EASY_CONNECT_REASON_ values in the value region are the reasons offered for a callback.
        /// </summary>
        public const String EASYCONNECT_REASON_ACTION = "Reason for callback";

        public const String FAX_ID_CARD_ACTION = "fax card";

        public const String EMAIL_ID_CARD_ACTION = "email card";

        /// <summary>
        /// Third constant with the text "credit card actions".
        /// </summary>
        public const String SETTINGS_BILLINGSHIPPING_CREDITCARD_ACTIONS_ACTION = "credit card actions";

        #endregion

        #region Link Event
        /// <summary>
        /// Opens the first of two regions named Link Event; this one pairs inbox actions with
        /// links, e.g. REPLY_LINK equals SECURE_MESSAGE_REPLY_LINK.
        /// </summary>
        public const String REPLY_ACTION = "Inbox Reply";

        public const String REPLY_LINK = "health4me:inbox:reply";

        public const String CANCEL_ACTION = "Inbox cancel compose";

        /// <summary>
        /// CANCEL_LINK_COMPOSE equals COMPOSE_LINK + ":cancel compose"; the prompt compose variant
        /// sits under "new message" instead.
        /// </summary>
        public const String CANCEL_LINK_PROMPTCOMPOSE = "health4me:inbox:new message:cancel compose";

        public const String CANCEL_LINK_COMPOSE = "health4me:inbox:compose:cancel compose";

        /// <summary>
        /// Appending ":" + COMPLETE gives MESSAGES_COMPLETE, and ":" + START gives
        /// MESSAGES_FOLDERS_START.
        /// </summary>
        public const String SEND_MESSAGE_ACTION_NAME_COMPLETE = "dordedex:health4me:messages:new message";

        /// <summary>
        /// Equals SEND_MESSAGE_SITE_SECTIONL1 + ":" + COMPLETE.
        /// </summary>
        public const String SEND_MESSAGE_EVENT_NAME_COMPLETE = "messages:complete";

        public const String SEND_MESSAGE_SITE_SECTIONL1 = "messages";

        /// <summary>
        /// Its site section value, READ_MESSAGE_SITE_SECTIONL1, has the same text as
        /// SEND_MESSAGE_SITE_SECTIONL1.
        /// </summary>
        public const String READ_MESSAGE = "dordedex:health4me:messages:read message";

        public const String READ_MESSAGE_SITE_SECTIONL1 = "messages";

        #endregion

        #region Link Event

        /// <summary>
        /// Link names begin with APP_NAME_VALUE and a colon; this one is that prefix plus
        /// ALERTS_ACTION, and HPBUTTON_LINK and COVERAGE_TOGGLE_LINK follow the same pattern.
        /// </summary>
        public const String ALERTS_LINK = "health4me:alerts";

        public const String HPBUTTON_LINK = "health4me:hp button";

        public const String COVERAGE_TOGGLE_LINK = "health4me:coverage toggle";

        /// <summary>
        /// Unlike the links above, this one inserts a "claims" segment rather than repeating its
        /// action text.
        /// </summary>
        public const String CLAIM_ASSOCIATE_CALL_LINK = "health4me:claims:associate call";

        /// <summary>
        /// This text is a string prefix of PROVIDER_SEARCH_FILTER_ACTIONS_LINK and of
        /// PROVIDERS_REQUEST_DIRECT_PAY_LINK, so a StartsWith check on it matches those as well.
        /// </summary>
        public const String PROVIDER_ADDRESS_ACTIONS_LINK = "health4me:provider";

        public const String PROVIDER_SEARCH_FILTER_ACTIONS_LINK = "health4me:provider search filter";

        /// <summary>
        /// A string prefix of every settings link, including the credit card and billing and
        /// shipping ones, so it matches broadly under StartsWith.
        /// </summary>
        public const String SETTINGS_CHANGES_LINK = "health4me:settings";

        public const String NEW_CHAT_LINK = "health4me:chat:new chat";

        public const String SUBMIT_NEW_CLAIM_LINK = "health4me:claims:submit new claim";

        public const String CLAIM_SUBMIT_QUESTION_LINK = "health4me:claims:submit question";

        public const String CLAIM_ACTIONS_LINK = "health4me:claim action";

        /// <summary>
        /// SUBMIT_CLAIMS_TAKE_PHOTO_LINK has the same text as TAKE_PHOTO_ACTION_LINK.
        /// </summary>
        public const String SUBMIT_CLAIMS_LINK = "health4me:claims:submit claim";

        public const String SUBMIT_CLAIMS_TAKE_PHOTO_LINK = "health4me:claims:takephoto";

        public const String CLAIM_FILTER_LINK = "health4me:claims:filter";

        /// <summary>
        /// Same text as CONTACT_US_ACTIONS_LINK; appending ":" + CONTACT_US_NURSELINE gives
        /// CONTACT_US_TALK_WITH_A_NURSE_COMPLETE_LINK.
        /// </summary>
        public const String CONTACT_US_START_LINK = "health4me:contact us";

        public const String CONTACT_US_TALK_WITH_US_COMPLETE_LINK = "health4me:contact us:call me now";

        public const String CONTACT_US_SCHEDULE_CALLBACK_COMPLETE_LINK = "health4me:contact us:call me later";

        public const String CONTACT_US_TALK_WITH_A_NURSE_COMPLETE_LINK = "health4me:contact us:talk with a nurse";

        /// <summary>
        /// The estimated drug cost links sit under "estimated drug cost", while this first one uses
        /// "estimate drug cost".
        /// </summary>
        public const String ESTIMATE_DRUG_COST_LINK = "health4me:estimate drug cost";

        public const String PRIMARY_CARE_LINK = "health4me:primary care";

        public const String FIND_PRICES_LINK = "health4me:estimated drug cost:find prices";

        public const String CALL_US_TO_GET_STARTED_LINK = "health4me:estimated drug cost:call us to get started";

        public const String DOCTOR_ON_DEMOND_LINK = "health4me:virtual visits:doctor on demand";

        public const String AM_WELL_LINK = "health4me:virtual visits:amwell";

        public const String SEARCH_TERMS_LINK = "health4me:estimate health cost";

        public const String VISIT_NOWCLINIC_LINK = "health4me:virtual visits:visit nowclinic";

        public const String COMPOSE_LINK = "health4me:inbox:compose";

        public const String CONTACT_US_ACTIONS_LINK = "health4me:contact us";

        /// <summary>
        /// This and the email and fax terms links hold the same text, and ADD_A_CARD_LINK extends
        /// it with ":add card".
        /// </summary>
        public const String ID_CARD_ACTIVITIES_LINK = "health4me:id cards";

        public const String ID_CARD_EMAIL_TERMS_LINK = "health4me:id cards";

        public const String ID_CARD_FAX_TERMS_LINK = "health4me:id cards";

        public const String ADD_A_CARD_LINK = "health4me:id cards:add card";

        public const String MAKE_A_PAYMENT_LINK = "health4me:claims:make a payment";

        public const String ORDER_LINK = "health4me:claims:order";

        public const String PROVIDERS_REQUEST_DIRECT_PAY_LINK = "health4me:providers:request direct pay";

        /// <summary>
        /// MEDICINE_CABINET_ACTIONS_LINK is a string prefix of most medicine cabinet links here,
        /// including the toggle link, which adds " toggle" with a space.
        /// </summary>
        public const String MEDICINE_CABINET_CHECKOUT_CONTINUETOPAYMENTSHIPPING_LINK = "health4me:medicine cabinet:continue to payment and shipping";

        public const String MEDICINE_CABINET_CHECKOUT_ORDER_LINK = "health4me:medicine cabinet:check out order";

        public const String MEDICINE_CABINET_TOGGLE_LINK = "health4me:medicine cabinet toggle";

        public const String MEDICINE_CABINET_ACTIONS_LINK = "health4me:medicine cabinet";

        /// <summary>
        /// The edit address save and cancel links join their last words with spaces rather than
        /// colons.
        /// </summary>
        public const String MEDICINE_CABINET_EDIT_ADD_SAVE = "health4me:medicine cabinet Edit address save";

        /// <summary>
        /// A spaced phrase without the APP_NAME_VALUE prefix, shaped like an action name though it
        /// sits among the links.
        /// </summary>
        public const String MEDICINE_CABINET_SHIPPING_ADD_ACTIONS = "Add new shipping address actions";

        public const String MEDICINE_CABINET_EDIT_ADD_CAN = "health4me:medicine cabinet Edit address cancel";

        public const String MEDICINE_CABINET_ADD_SHIPPING_ADDRESS = "health4me:medicine cabinet add shipping address";

        public const String MEDICINE_CABINET_SCAN_BAR_CODE_LINK = "health4me:medicine cabinet_scan for refill_scan bar code";

        public const String MEDICINE_CABINET_ORDER_REFILL_LINK = "health4me:medicine cabinet:scan for refill:order refill";

        public const String MEDICINE_CABINET_TAKE_PHOTO_LINK = "health4me:medicine cabinet:add a new script:take a photo";

        public const String MEDICINE_CABINET_ADD_NEW_SCRIPT_SUBMIT_LINK = "health4me:medicine cabinet:add a new script:submit";

        /// <summary>
        /// Lies under the settings credit card path, while the update and cancel links below lie
        /// under "medicine cabinet".
        /// </summary>
        public const String MEDICINE_CABINET_ADD_NEW_CREDIT_CARD_LINK = "health4me:settings:credit card:add new card";

        public const String MEDICINE_CABINET_UPDATE_CREDIT_CARD_LINK = "health4me:medicine cabinet:update a credit card:save";

        public const String MEDICINE_CABINET_CANCEL_UPDATE_CREDIT_CARD_LINK = "health4me:medicine cabinet:checkout:checkout summary:credit card:cancel";

        public const String DEVICE_ADDED_LINK = "health4me:my devices:added";

        /// <summary>
        /// CHANGE_PCP_LINK sits under "my care" with the baby blocks and plan of care links, while
        /// CHANGE_PCP_VIEW_LINK sits under "change my pcp".
        /// </summary>
        public const String CHANGE_PCP_LINK = "health4me:my care:change pcp";

        public const String CHANGE_PCP_VIEW_LINK = "health4me:change my pcp:schedule a callback";

        public const String BABY_BLOCKS_LINK = "health4me:my care:baby blocks";

        public const String PLAN_OF_CARE_LINK = "health4me:my care:plan of care";

        public const String CONVENIENCE_CARE_LINK = "health4me:accounts:convenience care advantage";

        public const String SPECIALITY_DRUG_LINK = "health4me:accounts:ge specialty drug center";

        /// <summary>
        /// Link counterpart of CHAT_OPTIONS_ACTION.
        /// </summary>
        public const String CHAT_LINK = "health4me:chat:options";

        /// <summary>
        /// Equals COMPOSE_MESSAGE_LINK + ":next"; COMPOSE_MESSAGE_LINK and COMPOSE_LINK hold the
        /// same text.
        /// </summary>
        public const String MESSAGE_TOPIC_LINK = "health4me:inbox:compose:next";
        public const String COMPOSE_MESSAGE_LINK = "health4me:inbox:compose";

        public const String TAKE_PHOTO_ACTION_LINK = "health4me:claims:takephoto";

        /// <summary>
        /// The symptom search links join "symptom search" to their last words either with a space
        /// or with a colon, and those forms do not share a prefix beyond "symptom search".
        /// </summary>
        public const String SYMPTOM_SEARCH_CLICK_ACTION_LINK = "health4me:symptom search click";

        public const String NURSE_LINE_CLICK_ACTION_LINK = "health4me:symptom search nurseline click";

        public const String SYMPTOM_SELECTED_ACTION_LINK = "health4me:symptom search:symptom selected";

        public const String SYMPTOM_SEARCH_SEARCH_BAR_CLICK_ACTION_LINK = "health4me:symptom search:search bar clicked";

        /// <summary>
        /// APP_RATING_ACTION_LINK + ":" + App_Rating_GotoStore_ACTION gives
        /// APP_RATING_GO_TO_APP_STORE_ACTION_LINK; the yes and no links sit under a different
        /// dashboard segment.
        /// </summary>
        public const String APP_RATING_ACTION_LINK = "health4me:dashboard:rate this app";

        public const String APP_RATING_ACTION_LINK_YES = "health4me:dashboard:health4me meeting your needs:yes";

        public const String APP_RATING_ACTION_LINK_NO = "health4me:dashboard:health4me meeting your needs:no";

        public const String APP_RATING_GO_TO_APP_STORE_ACTION_LINK = "health4me:dashboard:rate this app:click to app store";

        /// <summary>
        /// Same text as NOTIFICATION_OON_DETAIL in the page region.
        /// </summary>
        public const String OON_NOTIFICATION_DETAIL = "dordedex:health4me:alerts:your provider may be out of network";

        /// <summary>
        /// Notification action links come in healthEnote, information4you and oon families, each
        /// ending in an action phrase such as "message selected" or "no thank you".
        /// </summary>
        public const String NOTIFICATION_HN_ACTION_LINK = "dordedex:health4me:inbox:notifications:healthEnote:message selected";

        public const String NOTIFICATION_NBA_ACTION_LINK = "dordedex:health4me:inbox:notifications:information4you:message selected";

        public const String NOTIFICATION_OON_ACTION_LINK = "dordedex:health4me:inbox:notifications:oon:message selected";

        public const String NOTIFICATION_HN_NOTHANKYOU_ACTION_LINK = "dordedex:health4me:inbox:notifications:healthEnote:no thank you";

        public const String NOTIFICATION_NBA_NOTHANKYOU_ACTION_LINK = "dordedex:health4me:inbox:notifications:information4you:no thank you";

        /// <summary>
        /// From here the OON links use an "alert - ..." second segment instead of the
        /// ":inbox:notifications:oon" path of NOTIFICATION_OON_ACTION_LINK, so the two do not share
        /// a prefix.
        /// </summary>
        public const String NOTIFICATION_OON_NOTINTERESTED_ACTION_LINK = "dordedex:health4me:alert - your provider may be out of network:not interested";

        public const String NOTIFICATION_HN_REMINDMELATER_ACTION_LINK = "dordedex:health4me:inbox:notifications:healthEnote:remind me later";

        public const String NOTIFICATION_NBA_REMINDMELATER_ACTION_LINK = "dordedex:health4me:inbox:notifications:information4you:remind me later";

        public const String NOTIFICATION_HN_REASONFORCALLBACK_ACTION_LINK = "dordedex:health4me:inbox:notifications:healthEnote:I'll follow up!";

        public const String NOTIFICATION_NBA_REASONFORCALLBACK_ACTION_LINK = "dordedex:health4me:inbox:notifications:information4you:Tell Me More";

        public const String NOTIFICATION_NBA_REALAPPEAL_ACTION_LINK = "dordedex:health4me:inbox:notifications:information4you:NBA Real Appeal";

        public const String NOTIFICATION_OON_REMINDMELATER_ACTION_LINK = "dordedex:health4me:alert - your provider may be out of network:remind me later";

        /// <summary>
        /// The cancel and ok children use "ask me later" rather than the "remind me later" segment
        /// of their parent link.
        /// </summary>
        public const String NOTIFICATION_OON_REMINDMELATER_CANCEL_ACTION_LINK = "dordedex:health4me:alert - your provider may be out of network:ask me later:cancel";

        public const String NOTIFICATION_OON_REMINDMELATER_OK_ACTION_LINK = "dordedex:health4me:alert - your provider may be out of network:ask me later:ok";

        public const String NOTIFICATION_OON_WASTHISHELPFUL_ACTION_LINK = "dordedex:health4me:alert - your provider may be out of network:was this helpful?";

        public const String NOTIFICATION_OON_WASTHISHELPFUL_NO_ACTION_LINK = "dordedex:health4me:alert - your provider may be out of network:was this helpful:no";

        public const String NOTIFICATION_OON_WASTHISHELPFUL_YES_ACTION_LINK = "dordedex:health4me:alert - your provider may be out of network:was this helpful:yes";

        public const String NOTIFICATION_OON_NOTINTERESTED_OK_ACTION_LINK = "dordedex:health4me:alert - your provider may be out of network:not interested:ok";

        public const String NOTIFICATION_OON_NOTINTERESTED_CANCEL_ACTION_LINK = "dordedex:health4me:alert - your provider may be out of network:not interested:cancel";

        /// <summary>
        /// Ends in a colon so a section can be appended; EMPM_ACTION_LINK + "contact
        /// information:save" equals EMPM_CONTACT_ACTION_LINK.
        /// </summary>
        public const String EMPM_ACTION_LINK = "health4me:epmp:";

        /// <summary>
        /// The cancel and settings links join "epmp" to their last words with a space, not the
        /// colon prefix EMPM_ACTION_LINK uses.
        /// </summary>
        public const String EPMP_CANX_LINK = "health4me:epmp Cancel";

        public const String EPMP_SETTINGS_LINK = "health4me:epmp goto settings";

        public const String EMPM_CONTACT_ACTION_LINK = "health4me:epmp:contact information:save";

        /// <summary>
        /// These four secure message links repeat the texts of REPLY_LINK, CANCEL_LINK_COMPOSE and
        /// CANCEL_LINK_PROMPTCOMPOSE, and add a send link.
        /// </summary>
        public const String SECURE_MESSAGE_REPLY_LINK = "health4me:inbox:reply";

        public const String SECURE_MESSAGE_CANCEL_LINK_COMPOSE = "health4me:inbox:compose:cancel compose";

        public const String SECURE_MESSAGE_CANCEL_LINK_PROMPTCOMPOSE = "health4me:inbox:new message:cancel compose";

        public const String SECURE_MESSAGE_SEND_LINK = "health4me:inbox:send";

        /// <summary>
        /// Same texts as CONTACT_US_TALK_WITH_US_COMPLETE_LINK and
        /// CONTACT_US_SCHEDULE_CALLBACK_COMPLETE_LINK respectively.
        /// </summary>
        public const String CALL_ME_NOW_REASON_LINK = "health4me:contact us:call me now";

        public const String CALL_ME_LATER_REASON_LINK = "health4me:contact us:call me later";

        /// <summary>
        /// The secure chat links form a chain: each one adds a colon segment to the one before,
        /// down to the topics list.
        /// </summary>
        public const String SECURE_CHAT_GENESIS_LINK = "health4me:contact us:chat with us";

        public const String SECURE_CHAT_GENESIS_LINK_AFTER_CHAT_HOURS = "health4me:contact us:chat with us:after chat hours";

        public const String SECURE_CHAT_TOPICS_LIST_LINK = "health4me:contact us:chat with us:topics list";

        /// <summary>
        /// Ends in a colon so a topic name can be appended; the connected, prechat error and
        /// ssotoken error links have this exact prefix followed by fixed words.
        /// </summary>
        public const String SECURE_CHAT_TOPICS_LIST_TOPIC_LINK = "health4me:contact us:chat with us:topics list:";

        public const String SECURE_CHAT_CONNECTION_STARTED_LINK = "health4me:contact us:chat with us:topics list:chat connected";

        public const String SECURE_CHAT_CONNECTION_PRECHAT_ERROR = "health4me:contact us:chat with us:topics list:prechat error";

        /// <summary>
        /// Equals SECURE_CHAT_CONNECTION_PRECHAT_ERROR + ":", so appending an error code yields
        /// ".../prechat error:" followed by that code.
        /// </summary>
        public const String SECURE_CHAT_CONNECTION_PRECHAT_ERROR_CODE = "health4me:contact us:chat with us:topics list:prechat error:";

        public const String SECURE_CHAT_CONNECTION_SSOTOKEN_ERROR = "health4me:contact us:chat with us:topics list:ssotoken error";

        /// <summary>
        /// The settings and medicine cabinet credit card links are what separate the three events
        /// that share the action text "credit card actions".
        /// </summary>
        public const String SETTINGS_CREDITCARD_ACTIONS_LINK = "health4me:settings:credit card";

        public const String MEDICINECABINET_CREDITCARD_ACTIONS_LINK = "health4me:medicine cabinet:checkout:checkout summary:credit card";

        #endregion

        #endregion

        #region value

        /// <summary>
        /// Values from here are bare lowercase words or phrases sent as field contents, not keys or
        /// page names.
        /// </summary>
        public const String URGENT_ASSISTANCE_VALUE = "urgent assistance";

        public const String EMERGENCY_CONTACT_VALUE = "emergency contact";

        public const String DESTINATION_INTELLIGENCE_VALUE = "destination intelligence";

        /// <summary>
        /// Two alternatives for network status; both contain the word "network", so only an exact
        /// comparison tells them apart.
        /// </summary>
        public const String INNETWORK_VALUE = "in network";

        public const String OUTNETWORK_VALUE = "out of network";

        /// <summary>
        /// Single-word values with no prefix, unlike the colon-joined page and link names.
        /// </summary>
        public const String PROVIDER_ACTION_PHONE = "phone";

        public const String PROVIDER_ACTION_ADDRESS = "address";

        public const String PROVIDER_FILTER_ACTION = "filter";

        /// <summary>
        /// Names of the individual settings switches; SETTINGS_SWITCH_USE_HEALTHSAFE_ID_SETTINGS is
        /// the only mixed-case one.
        /// </summary>
        public const String SETTINGS_SWITCH_PUSH_NOTIFICATIONS = "push notifications";

        public const String SETTINGS_SWITCH_TOUCH_ID = "touch id";

        public const String SETTINGS_SWITCH_SAVE_ID_CARDS = "save id cards";

        public const String SETTINGS_SWITCH_USE_HEALTHSAFE_ID_SETTINGS = "healthSafe id settings";

        /// <summary>
        /// Save, cancel and add new card values for the credit card screens; "cancel" also appears
        /// as ID_CARD_CANCEL, ID_CARD_FAX_CANCEL and CHAT_CANCEL.
        /// </summary>
        public const String SETTINGS_BILLINGSHIPPING_CREDITCARD_SAVE = "save";

        public const String SETTINGS_BILLINGSHIPPING_CREDITCARD_CANCEL = "cancel";

        public const String SETTINGS_BILLINGSHIPPING_CREDITCARD_ADDNEWCARD = "add new card";

        /// <summary>
        /// Three claim action values.
        /// </summary>
        public const String CLAIMS_FLAG = "flag";

        public const String CLAIMS_NOTE = "note";

        public const String CLAIMS_MARK_PAID = "mark paid";

        /// <summary>
        /// Claim filter choices.
        /// </summary>
        public const String CLAIM_FILTER_ALL = "all";

        public const String CLAIM_FILTER_FAMILY_MEMBER = "family member";

        public const String CLAIM_FILTER_COUNTRY = "country";

        /// <summary>
        /// CONTACT_US_CALL_ME_NOW, CONTACT_US_CALL_ME_LATER and CONTACT_US_NURSELINE equal the last
        /// segments of the matching contact us pages.
        /// </summary>
        public const String CONTACT_US_CALL_ME_NOW = "call me now";

        public const String CONTACT_US_CALL_ME_LATER = "call me later";

        public const String CONTACT_US_NURSELINE = "talk with a nurse";

        public const String CONTACT_US_EMAIL_US = "email us";

        public const String CONTACT_US_APP_SUPPORT = "application support";

        public const String CONTACT_US_SERVICE_REQUEST = "service request";

        public const String CONTACT_US_ATT = "at&t access codes";

        public const String CONTACT_US_FEEDBACK = "feedback";

        public const String CONTACT_US_BEHAVIORAL = "behavioral support";

        public const String CONTACT_US_PHARMACY = "pharmacy support";

        /// <summary>
        /// Equals the last segment of CONTACT_US_CHAT.
        /// </summary>
        public const String CONTACT_US_SECURECHAT = "chat";

        /// <summary>
        /// The email and fax groups below repeat the same words: "yes", "terms of use" and "cancel"
        /// each appear twice as separate constants.
        /// </summary>
        public const String ID_CARD_EMAIL = "email";

        public const String ID_CARD_REMOVE = "remove";

        public const String ID_CARD_FAX = "fax";

        public const String ID_CARD_EMAIL_YES = "yes";

        public const String ID_CARD_EMAIL_TERMS = "terms of use";

        public const String ID_CARD_CANCEL = "cancel";

        public const String ID_CARD_FAX_YES = "yes";

        public const String ID_CARD_FAX_TERMS = "terms of use";

        public const String ID_CARD_FAX_CANCEL = "cancel";

        /// <summary>
        /// The two medicine cabinet toggle states.
        /// </summary>
        public const String MEDICINE_CABINET_TOGGLE_MEDICINE = "medicine";

        public const String MEDICINE_CABINET_TOGGLE_ORDERS = "orders";

        public const String MEDICINE_CABINET_SCAN_TO_REFILL = "scan to refill";

        public const String MEDICINE_CABINET_SUBMIT_PRESCRIPTION = "submit a new prescription";

        public const String MEDICINE_CABINET_IDENTIFY_PILL = "identify a pill";

        public const String MEDICINE_CABINET_ENROLL = "enroll";

        public const String MEDICINE_CABINET_REFILL = "refill";

        public const String MEDICINE_CABINET_RENEW = "renew";

        public const String MEDICINE_CABINET_CHECKOUT_VALUE = "checkout";

        public const String MEDICINE_CABINET_CHECKOUT_CONTINUETOPAYMENTSHIPPING = "continue to payment and shipping";

        /// <summary>
        /// Same text as MEDICINE_CABINET_CHECKOUT_ORDER_ACTION.
        /// </summary>
        public const String MEDICINE_CABINET_ORDER = "medicine cabinet checkout order";

        /// <summary>
        /// Two values for the PCP context.
        /// </summary>
        public const String PCP_DASHBOARD = "dashboard";

        public const String PCP_GAPS_IN_CARE = "gaps in care";

        /// <summary>
        /// Three choices offered when leaving a chat.
        /// </summary>
        public const String CHAT_KEEP_OPEN = "keep open";

        public const String CHAT_CLOSE_CHAT = "close chat";

        public const String CHAT_CANCEL = "cancel";

        /// <summary>
        /// These four values cover the combinations of a message being about a claim, a dependent,
        /// both or neither; the last one is the only one with an uppercase word.
        /// </summary>
        public const String NEW_MESSAGE_REGARDING_CALIM = "regarding claim";
        public const String NEW_MESSAGE_REGARDING_DEPENDENT = "regarding dependent";
        public const String NEW_MESSAGE_REGARDING_CLAIM_AND_DEPENDENT = "regarding claim and dependent";
        public const String NEW_MESSAGE_NOT_REGARDING_CLAIM_AND_DEPENDENT = "NOT regarding claim or dependent";

        /// <summary>
        /// Level-one site section values; each equals a segment of the matching page names, e.g.
        /// "claims" in CLAIMS_START.
        /// </summary>
        public const String NEW_CLAIMS_SITESECTIONL1 = "claims";

        public const String ADD_IDCARD_SITESECTIONL1 = "id cards";

        public const String VISION_INFO_SITESECTIONL1 = "dashboard";

        /// <summary>
        /// The four reason values share their texts "medical", "vision" and "dental" with the
        /// CLAIM_TYPE_ values below; they are separate constants.
        /// </summary>
        public const String EASY_CONNECT_REASON_MEDICAL = "medical";

        public const String EASY_CONNECT_REASON_VISION = "vision";

        public const String EASY_CONNECT_REASON_DENTAL = "dental";

        public const String EASY_CONNECT_REASON_WELLNESS = "wellness";

        public const String CLAIM_TYPE_MEDICAL = "medical";

        public const String CLAIM_TYPE_VISION = "vision";

        public const String CLAIM_TYPE_DENTAL = "dental";

        public const String CLAIM_TYPE_PHARMACY = "pharmacy";

        /// <summary>
        /// Event name for viewing a claim.
        /// </summary>
        public const String CLAIM_EVENT_NAME = "claim view";

        /// <summary>
        /// The start event ends in ":start"; the four outcome events combine "e&amp;i" or "global"
        /// with "complete success" or "complete error".
        /// </summary>
        public const String NEW_CLAIMS_EVENT_NAME = "claim submit:start";
        public const String NEW_CLAIMS_EANDI_EVENT_NAME_COMPLTETE = "claim submit e&i:complete success";
        public const String NEW_CLAIMS_GLOBAL_EVENT_NAME_COMPLTETE = "claim submit global:complete success";
        public const String NEW_CLAIMS_EANDI_EVENT_NAME_ERROR = "claim submit e&i:complete error";
        public const String NEW_CLAIMS_GLOBAL_EVENT_NAME_ERROR = "claim submit global:complete error";
        /// <summary>
        /// Equal "add a card:" + START and "add a card:" + COMPLETE.
        /// </summary>
        public const String ADD_IDCARD_EVENT_NAME_START = "add a card:start";
        public const String ADD_IDCARD_EVENT_NAME_COMPLETE = "add a card:complete";

        /// <summary>
        /// Joins "e&amp;i" and "global" to "new claim" with a space, unlike CLAIMS_REVIEW_EANDI and
        /// CLAIMS_REVIEW_GLOBAL.
        /// </summary>
        public const String NEW_CLAIM_EANDI_ACTION_NAME = "dordedex:health4me:claims:new claim e&i";

        public const String NEW_CLAIM_GLOBAL_ACTION_NAME = "dordedex:health4me:claims:new claim global";

        /// <summary>
        /// ADD_IDCARD_ACTION_NAME + ":" + START equals ADD_ID_CARD_START, and + ":" + COMPLETE
        /// equals ADD_ID_CARD_COMPLETE.
        /// </summary>
        public const String ADD_IDCARD_ACTION_NAME = "dordedex:health4me:id cards:add a card";

        public const String MEDICAL_IDCARD_ACTION_NAME = "dordedex:health4me: id cards:medical card";
        public const String DENTAL_IDCARD_ACTION_NAME = "dordedex:health4me: id cards:dental card";
        public const String VISION_IDCARD_ACTION_NAME = "dordedex:health4me: id cards:vision card";

        public const String RX_IDCARD_ACTION_NAME = "dordedex:health4me: id cards:rx card";

        /// <summary>
        /// Starts with "pd." like the keys at the top but contains spaces, so it has to be matched
        /// exactly as written.
        /// </summary>
        public const String ID_CARDS_COUNT = "pd.content.id cards count";

        #endregion

        #region Care Network Search

        /// <summary>
        /// The CNS pages are direct children of the "search" segment, so each also begins with
        /// SEARCH_PROVIDER.
        /// </summary>
        public const String CNS_FACILITIES = "dordedex:health4me:search:facilities";
        public const String CNS_PROVIDERS = "dordedex:health4me:search:providers";

        public const String CNS_PROVIDERS_PCP = "dordedex:health4me:search:providers pcp";

        public const String CNS_HCBS = "dordedex:health4me:search:Home and Community Based Services";

        #endregion

        #region Vision Center
        /// <summary>
        /// Each link in this region equals APP_NAME_VALUE + ":" + its action, e.g.
        /// VISION_CENTER_LINK is APP_NAME_VALUE + ":" + PLACES_VISION_CENTER_ACTION.
        /// </summary>
        public const String PLACES_VISION_CENTER_ACTION = "vision centers search click";
        public const String PEOPLE_VISION_CARE_ACTION = "vision care search click";

        public const String VISION_CENTER_LINK = "health4me:vision centers search click";
        public const String VISION_CARE_LINK = "health4me:vision care search click";
        #endregion
        #region DHS
        /// <summary>
        /// SITE_SECTIONL2 and SITE_SECTIONL3 extend SITE_SECTIONL1 to three levels; each level is a
        /// separate key.
        /// </summary>
        public const String SITE_SECTIONL2 = "pd.content.siteSectionL2";

        public const String SITE_SECTIONL3 = "pd.content.siteSectionL3";

        /// <summary>
        /// These three links each end in "click" and sit directly under the app segment.
        /// </summary>
        public const String HEALTH_RISK_ASSESSMENT_LINK = "health4me:health risk assessment click";
        /// <summary>
        /// Equals APP_NAME_VALUE + ":" + PLAN_OF_CARE_ACTION and differs from PLAN_OF_CARE_LINK,
        /// which sits under "my care".
        /// </summary>
        public const String PLAN_OF_CARE_CLICK = "health4me:plan of care click";
        public const String RECOMMENDED_CARE_LINK = "health4me:recommended care click"; 

        #endregion
    }
}
