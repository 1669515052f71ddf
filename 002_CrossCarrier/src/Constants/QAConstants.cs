/*
 * Holds only string constants for building underscore-joined identifier strings. There is a
 * three-slot format string, a set of element-kind words, and nested static classes that each group
 * a Name value with the keys that go with it. Every member is a const string, so C# copies each
 * value into any compiled code that reads it, and an edited value reaches code in another assembly
 * only after that assembly is rebuilt. The values, not the member names, decide the text of a
 * built string. Many values repeat across classes, so the first slot is often all that keeps two
 * built strings apart.
 */
using System;

namespace CrossCarrier.Constants
{
    public static class QAConstants
    {
        /// <summary>
        /// Three positional slots joined by underscores. For example,
        /// string.Format(AccessibilityIdentifierFormat, PageLogin.Name, PageLogin.UserName,
        /// TextField) gives "Login_UserName_TextField". A null argument formats as an empty string,
        /// so a null middle part gives "Login__TextField". Passing fewer than three arguments
        /// throws FormatException, and extra arguments are ignored. Parts are not escaped, so an
        /// underscore inside a value (see PageIdCardExpanded.Name) means the pieces cannot be split
        /// back apart by underscore alone.
        /// </summary>
        public const string AccessibilityIdentifierFormat = "{0}_{1}_{2}";

        /// <summary>
        /// These are element-kind words that fit any slot of the format. Each value matches its
        /// member name exactly, and ordinal comparison is case-sensitive, so "Button" and "button"
        /// are different strings. PageMemberPlan declares its own Label and Button with the same
        /// values. Those are independent consts and would drift apart if only one were edited.
        /// </summary>
        public const string Label               = "Label";
        public const string TextField           = "TextField";
        public const string Table               = "Table";
        public const string SegmentControl      = "SegmentControl";
        public const string Cell                = "Cell";
        public const string TextView            = "TextView";
        public const string EditText            = "EditText";
        public const string Spinner             = "Spinner";
        public const string ImageButton         = "ImageButton";
        public const string Button              = "Button";
        public const string CheckBox            = "CheckBox";
        public const string ScrollView          = "ScrollView";
        public const string View                = "View";
        public const string Image               = "Image";
        public const string Card                = "Card";
        /// <summary>
        /// Text and Value are kind words too, separate from the per-screen keys that end in
        /// "Value". Formatting PageClaims.Name, PageClaims.ProviderNameValue and Value gives the
        /// doubled suffix "ClaimSummaryPage_ProviderNameValue_Value".
        /// </summary>
        public const string Text                = "Text";
        public const string Value               = "Value";
        

        /// <summary>
        /// Here the Name value equals the class name, which does not hold for every class below;
        /// PageClaims, for instance, uses "ClaimSummaryPage". Four of its five non-Name keys
        /// reappear with identical values in the next class. Strings built from them stay distinct
        /// only through the differing Name values.
        /// </summary>
        public static class AboutAmwellPage
        {
            public const string Name = "AboutAmwellPage";
            public const string ChooseaVirtualVisitProvider = "ChooseaVirtualVisitProvider";
            public const string Back = "Back";
            public const string Content = "Content";
            public const string VisitDoctoronDemand = "VisitDoctoronDemand";
            public const string VisitAmwell = "VisitAmwell";
        }

        /// <summary>
        /// All four of its non-Name keys also appear, with the same values, in the class above. The
        /// two lists are separate consts, so editing a key here leaves the other class unchanged,
        /// and the two sets of built strings then stop matching.
        /// </summary>
        public static class AboutDoctorondemandPage
        {
            public const string Name = "AboutDoctorondemandPage";
            public const string ChooseaVirtualVisitProvider = "ChooseaVirtualVisitProvider";
            public const string Back = "Back";
            public const string Content = "Content";
            public const string VisitDoctoronDemand = "VisitDoctoronDemand";
        }

        /// <summary>
        /// Content has the same value "Content" as in the two classes above and in
        /// AddNewScriptPage, so only the Name slot separates their built strings. The other three
        /// keys carry no kind suffix, so any kind word has to come from the format's third slot.
        /// </summary>
        public static class AboutVirtualVisitsPage
        {
            public const string Name = "AboutVirtualVisitsPage";
            public const string Amwell = "Amwell";
            public const string Content = "Content";
            public const string Doctorondemand = "Doctorondemand";
            public const string NowClinic = "NowClinic";
        }

        /// <summary>
        /// This is a small group. Formatting Name, Content and Text gives
        /// "AddNewScriptPage_Content_Text".
        /// </summary>
        public static class AddNewScriptPage
        {
            public const string Name = "AddNewScriptPage";
            public const string Newscript = "Newscript";
            public const string Content = "Content";
        }

        /// <summary>
        /// Several values here are camelCase and differ from their member names: PhoneNumber is
        /// "phoneNum", AppSupport is "appSupport", PharmacySupport is "pharmSupport" and
        /// BehavioralSupport is "behavioralSupport". Matching code must use these values; Name,
        /// PhoneNumber and Button give "ContactUs_phoneNum_Button". The Name value equals
        /// DashboardPage.Contact, and Nurseline ("Nurseline") differs only in case from
        /// UserRequestCallBackFromNurseLine.Name.
        /// </summary>
        public static class ContactUs
        {
            public const string Name = "ContactUs";
            public const string Date = "Date";
            public const string Time = "Time";
            public const string HowContactUs = "HowContactUs";
            public const string HelpQuestions = "HelpQuestions";
            public const string Callback = "Callback";
            public const string Nurseline = "Nurseline";
            public const string Email = "Email";
            public const string PhoneNumber = "phoneNum";
            public const string AppSupport = "appSupport";
            public const string PharmacySupport = "pharmSupport";
            public const string BehavioralSupport = "behavioralSupport";
            public const string Feedback = "Feedback";
            public const string CreateServiceRequest = "CreateServiceRequest";
            public const string InternationalAccessCode = "InternationalAccessCode";
            public const string PhoneNumberCheckBox = "PhoneNumberCheckBox";
        }

        /// <summary>
        /// This is the largest group, split into blank-line-separated sections by topic: claims,
        /// prescriptions, greeting, accounts, coverage, handbooks and health content, settings, ID
        /// cards and the PCP-prefixed keys. Several values equal those of other classes. Contact
        /// equals ContactUs.Name, IDCards equals PageIdCards.Name, and most coverage keys repeat
        /// PageMemberPlan's values, so the first slot is what separates their built strings.
        /// </summary>
        public static class DashboardPage
        {
            public const string Name = "DashboardPage";
            public const string Header = "Header";
            /// <summary>
            /// The member name and value differ: the value is "ContactUs". Formatting Name, Contact
            /// and Button therefore gives "DashboardPage_ContactUs_Button".
            /// </summary>
            public const string Contact = "ContactUs";
            public const string NoData = "NoData";

            public const string Claims = "Claims";
            public const string ProviderName = "ProviderName";
            public const string DateOfService = "DateOfService";
            public const string ClaimAmount = "ClaimAmount";
            public const string ClaimType = "ClaimType";
            public const string ViewAllClaims = "ViewAllClaims";
            public const string NoClaims = "NoClaims";

            public const string PrescriptionTitle = "PrescriptionTitle";
            public const string Prescriptions = "Prescriptions";
            public const string RefillsAvailable = "RefillsAvailable";
            public const string RenewalsAvailable = "RenewalsAvailable";
            public const string ViewMyMedicineCabinet = "ViewMyMedicineCabinet";
            public const string NoPrescriptions = "NoPrescriptions";

            public const string MyCare = "MyCare";
            /// <summary>
            /// The value ends in "!", the only punctuation among this class's values. string.Format
            /// carries that character into the output, as in "DashboardPage_WelcomeBack!_Label".
            /// </summary>
            public const string WelcomeBack = "WelcomeBack!";
            /// <summary>
            /// MemeberID and MemeberIDreturned differ only by a lowercase "returned" suffix, as do
            /// GroupNumber and GroupNumberreturned. The value keeps that lowercase suffix exactly
            /// as written, so an ordinal match must use it.
            /// </summary>
            public const string MemeberID = "MemeberID";
            public const string MemeberIDreturned = "MemeberIDreturned";
            public const string GroupNumber = "GroupNumber";
            public const string GroupNumberreturned = "GroupNumberreturned";

            public const string Accounts = "Accounts";
            public const string AccountName = "AccountName";
            public const string Balance = "Balance";
            public const string BalanceAmount = "BalanceAmount";
            public const string ViewAllAccounts = "ViewAllAccounts";
            public const string NoAccounts = "NoAccounts";

            public const string Coverage = "Coverage";
            public const string InNetworkOutOfNetwork = "InNetworkOutOfNetwork";
            public const string NameReturned = "NameReturned";
            /// <summary>
            /// The value is "Deductible". References use the member name Deductilbe exactly as
            /// declared, both here and in PageMemberPlan.
            /// </summary>
            public const string Deductilbe = "Deductible";
            public const string OutofPocketMax = "OutofPocketMax";
            public const string Coverageoutof = "Coverageoutof";
            public const string CoverageRemaining = "CoverageRemaining";
            public const string ProgressBar = "ProgressBar";
            public const string ViewAllCoverage = "ViewAllCoverage";
            public const string NoCoverage = "NoCoverage";
            public const string InNetworkButton = "InNetworkButton";
            public const string OutOfNetworkButton = "OutOfNetworkButton";

            public const string HealthAndWellness = "HealthAndWellness";
            public const string MemberHandbook = "MemberHandbook";
            public const string ViewAllHandBooks = "ViewAllHandBooks";
            public const string NoHandBooks = "NoHandBooks";
            /// <summary>
            /// HanbookTitle and HanbookLanguage keep these same values in HandbookPage. The
            /// EvidenceOfCoverageTitle and EvidenceOfCoverageLanguage pair likewise repeats in
            /// EvidenceOfCoveragePage.
            /// </summary>
            public const string HanbookTitle = "HanbookTitle";
            public const string HanbookLanguage = "HanbookLanguage";
            public const string EvidenceOfCoverage = "EvidenceOfCoverage";
            public const string EvidenceOfCoverageTitle = "EvidenceOfCoverageTitle";
            public const string EvidenceOfCoverageLanguage = "EvidenceOfCoverageLanguage";
            public const string NoEvidenceOfCoverage = "NoEvidenceOfCoverage";
            public const string HealthTips = "HealthTips";
            public const string MyHealthAssesment = "MyHealthAssesment";
            public const string MyRecommendedCare = "MyRecommendedCare";
            public const string Accessibility = "Accessibility";
            public const string LanguageAssistance = "LanguageAssistance";
            public const string AsistenciaDeIdioma = "AsistenciaDeIdioma";

            /// <summary>
            /// The value "Settings" differs from SettingsPage.Name ("SettingsPage"). A string built
            /// from SettingsPage.Name starts with "SettingsPage_", not with this value.
            /// </summary>
            public const string Settings = "Settings";

            /// <summary>
            /// This equals PageIdCards.Name exactly. It differs only in letter case from
            /// IdCards.Name ("IdCards").
            /// </summary>
            public const string IDCards = "IDCards";

            /// <summary>
            /// The PCP-prefixed keys form one group. PCPCallMember is a prefix of
            /// PCPCallMemberHours, so a prefix match on "PCPCallMember" finds both.
            /// </summary>
            public const string PCPHeader = "PCPHeader";
            public const string PCPName = "PCPName";
            public const string PCPSpecialty = "PCPSpecialty";
            public const string PCPPhone = "PCPPhone";
            public const string PCPAddress = "PCPAddress";
            public const string PCPCityStateZip = "PCPCityStateZip";
            public const string PCPCallMember = "PCPCallMember";
            public const string PCPCallMemberHours = "PCPCallMemberHours";
            public const string PCPTTY = "PCPTTY";
        }
        /// <summary>
        /// Both keys repeat DashboardPage's values. With this Name, the title key and Label give
        /// "EvidenceOfCoveragePage_EvidenceOfCoverageTitle_Label".
        /// </summary>
        public static class EvidenceOfCoveragePage
        {
            public const string Name = "EvidenceOfCoveragePage";
            public const string EvidenceOfCoverageTitle = "EvidenceOfCoverageTitle";
            public const string EvidenceOfCoverageLanguage = "EvidenceOfCoverageLanguage";
        }

        /// <summary>
        /// Both keys repeat DashboardPage's values. With this Name, HanbookTitle and Label give
        /// "HandbookPage_HanbookTitle_Label".
        /// </summary>
        public static class HandbookPage
        {
            public const string Name = "HandbookPage";
            public const string HanbookTitle = "HanbookTitle";
            public const string HanbookLanguage = "HanbookLanguage";
        }

        /// <summary>
        /// Name is "IdCards", which differs from PageIdCards.Name ("IDCards") only in letter case.
        /// An ordinal comparison tells them apart; a case-insensitive one does not. LastUpdated and
        /// CardsCurrent also appear with the same values in PageIdCards, so under a
        /// case-insensitive match "IdCards_LastUpdated_Label" and "IDCards_LastUpdated_Label" are
        /// equal.
        /// </summary>
        public static class IdCards
        {
            public const string Name = "IdCards";
            public const string LastUpdated = "LastUpdated";
            public const string CardsCurrent = "CardsCurrent";
        }

        /// <summary>
        /// The Name value is "Messages", without the "Page" that the class name carries. Name,
        /// Inbox and Table therefore give "Messages_Inbox_Table".
        /// </summary>
        public static class MessagesPage
        {
            public const string Name = "Messages";
            public const string Inbox = "Inbox";
        }

        /// <summary>
        /// Most keys come in title/value pairs: OrderNumberTitle with OrderNumber, StatusTitle with
        /// Status, AmountTitle with AmountValue, TrackingNumberTitle with TrackingNumberValue. The
        /// value half follows no single naming rule, so each pair has to be read here rather than
        /// derived from the title key.
        /// </summary>
        public static class OrderDetailsPage
        {
            public const string Name = "OrderDetailsPage";

            public const string OrderNumberTitle = "OrderNumberTitle";
            public const string OrderNumber = "OrderNumber";
            public const string StatusTitle = "StatusTitle";
            public const string Status = "Status";
            public const string DateTitle = "DateTitle";
            public const string DatePlaced = "DatePlaced";
            public const string DeliveryTitle = "DeliveryTitle";
            public const string DeliveryAddress = "DeliveryAddress";
            public const string ItemsTitle = "ItemsTitle";
            public const string ItemsList = "ItemsList";
            public const string AmountTitle = "AmountTitle";
            public const string AmountValue = "AmountValue";
            public const string TotalTitle = "TotalTitle";
            public const string TotalValue = "TotalValue";
            public const string PageBack = "PageBack";
            public const string TrackingNumberTitle = "TrackingNumberTitle";
            public const string TrackingNumberValue = "TrackingNumberValue";

            /// <summary>
            /// These two stand apart from the pairs above, since no Title key is declared for
            /// either.
            /// </summary>
            public const string OrderInProgressValue = "OrderInProgressValue";
            public const string OrderShippedValue = "OrderShippedValue";
        }

        /// <summary>
        /// Date and OrderNumber share values with ContactUs.Date and OrderDetailsPage.OrderNumber.
        /// Name keeps them apart, giving "OrdersPage_OrderNumber_Label" versus
        /// "OrderDetailsPage_OrderNumber_Label".
        /// </summary>
        public static class OrdersPage
        {
            public const string Name = "OrdersPage";
            public const string Date = "Date";
            public const string ListStatus = "ListStatus";
            public const string OrderNumber = "OrderNumber";
            public const string Amount = "Amount";
        }

        /// <summary>
        /// Name is "ClaimSummaryPage", not the class name, and that value fills the first slot.
        /// Several filter keys share values with PageClaimsFilter, but the lists differ.
        /// AllClaimsFilter, WatchedClaimFilter, AllManagedClaimFilter, OwedClaimFilter and
        /// BehavioralClaimFilter exist only here, while FlaggedClaimFilter exists only there.
        /// </summary>
        public static class PageClaims
        {
            public const string Name = "ClaimSummaryPage";
            public const string ClaimsTitle = "ClaimsTitle";
            public const string ClaimsFilter = "ClaimsFilter";
            /// <summary>
            /// Label keys pair with a partner that appends "Value", such as ProviderName and
            /// ProviderNameValue. ClaimType, ClaimDetails, ClaimStatus and ClaimAmount have no such
            /// partner in this class.
            /// </summary>
            public const string ProviderName = "ProviderName";
            public const string ProviderNameValue = "ProviderNameValue";
            public const string PatientName = "PatientName";
            public const string PatientNameValue = "PatientNameValue";
            public const string DateProcessed = "DateProcessed";
            public const string DateProcessedValue = "DateProcessedValue";
            public const string ClaimType = "ClaimType";
            public const string ClaimDetails = "ClaimDetails";
            public const string DateOfService = "DateOfService";
            public const string DateOfServiceValue = "DateOfServiceValue";
            public const string ClaimStatus = "ClaimStatus";
            public const string ClaimAmount = "ClaimAmount";
            public const string MedicalClaimFilter = "MedicalClaimFilter";
            public const string PharmacyClaimFilter = "PharmacyClaimFilter";
            public const string BehavioralClaimFilter = "BehavioralClaimFilter";
            public const string FamilyMemberClaimFilter = "FamilyMemberClaimFilter";
            public const string AllClaimsFilter = "AllClaimsFilter";
            public const string WatchedClaimFilter = "WatchedClaimFilter";
            public const string MarkedPaidClaimFilter = "MarkedPaidClaimFilter";
            public const string NotedClaimFilter = "NotedClaimFilter";
            public const string AllManagedClaimFilter = "AllManagedClaimFilter";
            public const string OwedClaimFilter = "OwedClaimFilter";
            public const string PaymentHistory = "PaymentHistory";
            public const string PaymentAccounts = "PaymentAccounts";
        }

        /// <summary>
        /// Name is "ClaimsDetailsPage". Nearly every key has a partner with "Value" appended.
        /// ClaimsTitle has none, and neither do the three keys that already end in "Button".
        /// </summary>
        public static class PageClaimsDetails
        {
            public const string Name = "ClaimsDetailsPage";
            public const string ClaimsTitle = "ClaimsTitle";
            public const string ClaimType = "ClaimType";
            public const string ClaimTypeValue = "ClaimTypeValue";
            public const string Provider = "Provider";
            public const string Prescriber = "Prescriber";
            public const string ProviderValue = "ProviderValue";
            public const string ClaimNumber = "ClaimNumber";
            public const string ClaimNumberValue = "ClaimNumberValue";
            public const string ID = "ID";
            public const string IDValue = "IDValue";
            public const string Medication = "Medication";
            public const string MedicationValue = "MedicationValue";
            public const string Patient = "Patient";
            public const string PatientValue = "PatientValue";
            public const string RX = "RX";
            public const string FilledDate = "FilledDate";
            /// <summary>
            /// This uses a lowercase "of", while PageClaims uses "DateOfService". The two strings
            /// differ by case and are not equal under ordinal comparison.
            /// </summary>
            public const string DateofService = "DateofService";
            public const string DateofServiceValue = "DateofServiceValue";
            public const string Pharmacy = "Pharmacy";
            public const string Status = "Status";
            public const string StatusValue = "StatusValue";
            public const string AmountBilled = "AmountBilled";
            public const string AmountBilledValue = "AmountBilledValue";
            public const string PaidByPlan = "PaidByPlan";
            public const string PaidByPlanValue = "PaidByPlanValue";
            public const string PlanDiscount = "PlanDiscount";
            public const string PlanDiscountValue = "PlanDiscountValue";
            public const string AppliedToDeductible = "AppliedToDeductible";
            public const string AppliedToDeductibleValue = "AppliedToDeductibleValue";
            public const string YouMayOwe = "YouMayOwe";
            public const string YouMayOweValue = "YouMayOweValue";
            public const string YouPaid = "YouPaid";
            public const string YouPaidValue = "YouPaidValue";
            public const string YourResponsibility = "YourResponsibility";
            public const string YourResponsibilityValue = "YourResponsibilityValue";
            public const string PaidAtPharmacy = "PaidAtPharmacy";
            public const string PaidAtPharmacyValue = "PaidAtPharmacyValue";
            public const string ProcessedDate = "ProcessedDate";
            public const string ProcessedDateValue = "ProcessedDateValue";
            public const string Quantity = "Quantity";
            public const string QuantityValue = "QuantityValue";



            /// <summary>
            /// The Value partners of FilledDate, Prescriber, Pharmacy and RX are declared in this
            /// trailing group rather than beside their labels. FlagButton, NoteButton and
            /// MarkPaidButton already end in "Button", so adding the Button kind word gives
            /// "ClaimsDetailsPage_FlagButton_Button".
            /// </summary>
            public const string FilledDateValue = "FilledDateValue";
            public const string FlagButton = "FlagButton";
            public const string NoteButton = "NoteButton";
            public const string MarkPaidButton = "MarkPaidButton";
            public const string PrescriberValue = "PrescriberValue";
            public const string PharmacyValue = "PharmacyValue";
            public const string RXValue = "RXValue";
            
            
        }

        /// <summary>
        /// Name is "ClaimFilterPage". Six keys end in "ClaimFilter". Five of those share values
        /// with PageClaims, and FlaggedClaimFilter is the one not found there.
        /// </summary>
        public static class PageClaimsFilter
        {
            public const string Name = "ClaimFilterPage";
            public const string ClaimType = "ClaimType";
            public const string FamilyMember = "FamilyMember";
            public const string Managed = "Managed";
            public const string MedicalClaimFilter = "MedicalClaimFilter";
            public const string PharmacyClaimFilter = "PharmacyClaimFilter";
            public const string FamilyMemberClaimFilter = "FamilyMemberClaimFilter";
            public const string MarkedPaidClaimFilter = "MarkedPaidClaimFilter";
            public const string NotedClaimFilter = "NotedClaimFilter";
            public const string FlaggedClaimFilter = "FlaggedClaimFilter";
        }

        /// <summary>
        /// Name is "DosageAndFrequency", not the class name. The layout is five labels (Strength
        /// through PackageType), then their five "Value" partners in the same order, then FindPrice
        /// and a pharmacy name and address group.
        /// </summary>
        public static class PageEstimateDrugDosageAndFrequency
        {
            public const string Name = "DosageAndFrequency";

            public const string DrugName = "DrugName";
            public const string ChemicalName = "ChemicalName";
            public const string PricesChange = "PricesChange";

            public const string Strength = "Strength";
            public const string Quantity = "Quantity";
            public const string Frequency = "Frequency";
            public const string DaysSupply = "DaysSupply";
            public const string PackageType = "PackageType";

            public const string StrengthValue = "StrengthValue";
            public const string QuantityValue = "QuantityValue";
            public const string FrequencyValue = "FrequencyValue";
            public const string DaysSupplyValue = "DaysSupplyValue";
            public const string PackageTypeValue = "PackageTypeValue";

            public const string FindPrice = "FindPrice";

            public const string Pharmacy = "Pharmacy";
            public const string PharmacyValue = "PharmacyValue";
            public const string PharmacyAddress = "PharmacyAddress";
            /// <summary>
            /// Refer to this by the member name PharmacyAdressValue as declared. The value it
            /// supplies is "PharmacyAddressValue", the same as
            /// PageMedicationDetail.PharmacyAddresValue.
            /// </summary>
            public const string PharmacyAdressValue = "PharmacyAddressValue";
        }

        /// <summary>
        /// Name equals the class name. The RX, cost, CallUs and RXYearlySavings keys have identical
        /// values in PageLowerCostOptions, which also declares DrugName and FinalOrder but has
        /// DrugType where this class has ChemicalName. LowerCostOptions, Disclaimer and
        /// CoverageAlerts exist only here.
        /// </summary>
        public static class PageEstimateDrugFinalEstimation
        {
            public const string Name = "PageEstimateDrugFinalEstimation";
            public const string DrugName = "DrugName";
            public const string ChemicalName = "ChemicalName";
            public const string FinalOrder = "FinalOrder";

            public const string RXName = "RXName";
            public const string RXType = "RXType";
            public const string DaysSupply = "DaysSupply";
            public const string Quantity = "Quantity";

            public const string TotalCost = "TotalCost";
            public const string TotalCostValue = "TotalCostValue";
            public const string PlanPay = "PlanPay";
            public const string PlanPayValue = "PlanPayValue";
            public const string YouPay = "YouPay";
            public const string YouPayValue = "YouPayValue";
            public const string LowerCostOptions = "LowerCostOptions";
            public const string CallUs = "CallUs";
            public const string Disclaimer = "Disclaimer";
            public const string RXYearlySavings = "RXYearlySavings";
            public const string RXYearlySavingsValue = "RXYearlySavingsValue";
            public const string CoverageAlerts = "CoverageAlerts";
        }

        /// <summary>
        /// Most values are lowerCamelCase ("title", "back", "searchBar"), while Clear and
        /// BeginSearch keep a capital. Under ordinal comparison, Back here ("back") does not equal
        /// PageIdCardCamera.Back ("Back"). Name, SearchBar and TextField give
        /// "DrugEstimatorSearchPage_searchBar_TextField".
        /// </summary>
        public static class PageEstimateDrugSearch
        {
            public const string Name = "DrugEstimatorSearchPage";
            public const string Title = "title";
            public const string Back = "back";
            public const string SearchBar = "searchBar";
            public const string Drug = "drug";
            public const string SearchResultInfo = "searchResultInfo";
            public const string SearchResultName = "searchResultName";
            public const string SearchResultType = "searchResultType";
            public const string Clear = "Clear";
            public const string BeginSearch = "BeginSearch";

        }

        /// <summary>
        /// Name is "FaxDialog". OK keeps both capitals, so Name, OK and Button give
        /// "FaxDialog_OK_Button".
        /// </summary>
        public static class PageFaxDialog
        {
            public const string Name = "FaxDialog";
            public const string OK = "OK";
            public const string Cancel = "Cancel";
            public const string FaxNumber = "FaxNumber";
        }

        /// <summary>
        /// Two values begin with digits, "24HourPharmacies" and "90DayRetail". C# member names
        /// cannot start with a digit, so the members spell the numbers out or reorder them while
        /// the values keep the digits. ClinicLocation supplies "ClinicLocations", with a trailing s
        /// that the member name lacks.
        /// </summary>
        public static class PageFilterPharmacies
        {
            public const string Name = "PharmacySearchFilterPage";
            public const string Apply = "Apply";
            public const string InNetwork = "InNetwork";
            public const string ClinicLocation = "ClinicLocations";
            public const string TwentyFourHourPharmacies = "24HourPharmacies";
            public const string NinetyDayRetail = "90DayRetail";
        }

        /// <summary>
        /// Name is "Financial Balances", with a space, and FinancialBalances holds
        /// "FinancialBalancesPage". string.Format keeps the space, so Name, FSAHeader and Label
        /// give "Financial Balances_FSAHeader_Label". FSA and HRA each have a header plus label,
        /// amount and detail keys for previous and current year. HSA instead has balance
        /// label/value pairs plus logo, usage and link keys.
        /// </summary>
        public static class PageFinancialBalances
        {
            public const string Name = "Financial Balances";
            public const string FinancialBalances = "FinancialBalancesPage";
            public const string FSAHeader = "FSAHeader";
            public const string FSAPreviousYear = "FSAPreviousYear";
            public const string FSAPreviousYearAmount = "FSAPreviousYearAmount";
            public const string FSAPreviousYearDetail = "FSAPreviousYearDetail";
            public const string FSACurrentYear = "FSACurrentYear";
            public const string FSACurrentYearAmount = "FSACurrentYearAmount";
            public const string FSACurrentYearDetail = "FSACurrentYearDetail";
            public const string HRAHeader = "HRAHeader";
            public const string HRAPreviousYear = "HRAPreviousYear";
            public const string HRAPreviousYearAmount = "HRAPreviousYearAmount";
            public const string HRAPreviousYearDetail = "HRAPreviousYearDetail";
            public const string HRACurrentYear = "HRACurrentYear";
            public const string HRACurrentYearAmount = "HRACurrentYearAmount";
            public const string HRACurrentYearDetail = "HRACurrentYearDetail";
            public const string HSAHeader = "HSAHeader";
            public const string HSABankLogo = "HSABankLogo";
            public const string HSAAvailableBalance = "HSAAvailableBalance";
            public const string HSAAvailableBalanceValue = "HSAAvailableBalanceValue";
            public const string HSACurrentBalance = "HSACurrentBalance";
            public const string HSACurrentBalanceValue = "HSACurrentBalanceValue";
            public const string HSAInvestmentBalance = "HSAInvestmentBalance";
            public const string HSAInvestmentBalanceValue = "HSAInvestmentBalanceValue";
            public const string HSATotalBalance = "HSATotalBalance";
            public const string HSATotalBalanceValue = "HSATotalBalanceValue";
            public const string HSAHowToUse = "HSAHowToUse";
            public const string HSAForMoreFunctionality = "HSAForMoreFunctionality";
            public const string HSABankLink = "HSABankLink";
        }

        /// <summary>
        /// Pairs follow two conventions. ElectionAvailable, YearToDate, PaidToDate and
        /// RemainingAmount append "Value" to the label key. The balance, date and claims pairs put
        /// "Title" on the label key and leave the value key bare, as with AvailableBalanceTitle and
        /// AvailableBalance.
        /// </summary>
        public static class PageFinancialBalancesDetails
        {
            public const string Name = "FinancialBalancesDetails";
            public const string AccountType = "AccountType";
            public const string PlanYear = "PlanYear";
            public const string AccountLogo = "AccountLogo";
            public const string ElectionAvailable = "ElectionAvailable";
            public const string ElectionAvailableValue = "ElectionAvailableValue";
            public const string YearToDate = "YearToDate";
            public const string YearToDateValue = "YearToDateValue";
            public const string PaidToDate = "PaidToDate";
            public const string PaidToDateValue = "PaidToDateValue";
            public const string RemainingAmount = "RemainingAmount";
            public const string RemainingAmountValue = "RemainingAmountValue";
            public const string HSADataLink = "HSADataLink";
            public const string AccountNameLink = "AccountNameLink";
            public const string MoreFunctionality = "MoreFunctionality";
            public const string HowToUse = "HowToUse";
            public const string Total = "Total";
            public const string AvailableBalanceTitle = "AvailableBalanceTitle";
            public const string AvailableBalance = "AvailableBalance";
            public const string CurrentBalanceTitle = "CurrentBalanceTitle";
            public const string CurrentBalance = "CurrentBalance";
            public const string InvestmentBalanceTitle = "InvestmentBalanceTitle";
            public const string InvestmentBalance = "InvestmentBalance";
            public const string EndDateTitle = "EndDateTitle";
            public const string EndDate = "EndDate";
            public const string EffectiveDateTitle = "EffectiveDateTitle";
            public const string EffectiveDate = "EffectiveDate";
            public const string PendingClaimsTitle = "PendingClaimsTitle";
            public const string PaidClaimsTitle = "PaidClaimsTitle";
            public const string PendingClaims = "PendingClaims";
            public const string PaidClaims = "PaidClaims";
        }

        /// <summary>
        /// Name is "PharmacySearch", which is also the value of PageSearch.PharmacySearch and
        /// PageViewController.PharmacySearch. Any string built with this Name starts
        /// "PharmacySearch_" whichever of those three constants was passed. The Care and Pharmacy
        /// keys cover parallel name, address and distance fields, and PharmacyServices has no Care
        /// counterpart.
        /// </summary>
        public static class PageFindCare
        {
            public const string Name = "PharmacySearch";
            public const string Filter = "Filter";
            public const string NetworkStatus = "NetworkStatus";
            public const string Category = "Category";
            public const string PreferredIndicator = "PreferredIndicator";
            public const string Distance = "Distance";
            public const string Search = "Search";
            public const string HoursOfOperation = "HoursOfOperation";
            public const string PhoneNumber = "PhoneNumber";
            public const string Address = "Address";
            public const string AdditionalLocations = "AdditionalLocations";
            public const string Services = "Services";

            public const string PhoneNumberValue = "PhoneNumberValue";
            public const string SearchStatus = "SearchStatus";
            public const string SearchArea = "SearchArea";
            public const string CareName = "CareName";
            public const string CareAddress = "CareAddress";
            public const string CareDistance = "CareDistance";
            public const string PharmacyName = "PharmacyName";
            public const string PharmacyAddress = "PharmacyAddress";
            public const string PharmacyDistance = "PharmacyDistance";
            public const string PharmacyServices = "PharmacyServices";

        }

        /// <summary>
        /// Back and Front share values with PageIdCardExpanded's Back and Front, and Back also
        /// equals the "Back" keys of other classes. Only the Name slot tells
        /// "IdCardCamera_Back_Button" apart from the rest.
        /// </summary>
        public static class PageIdCardCamera
        {
            public const string Name = "IdCardCamera";
            public const string Back = "Back";
            public const string Front = "Front";
            public const string Cancel = "Cancel";
            public const string Save = "Save";
            public const string TakeBackPhoto = "TakeBackPhoto";
            public const string TakeFrontPhoto = "TakeFrontPhoto";
        }

        /// <summary>
        /// Name "IDCards_Expanded" contains an underscore. A built string such as
        /// "IDCards_Expanded_Close_Button" therefore has four underscore-separated pieces and
        /// begins with "IDCards_", the same prefix as strings built from PageIdCards.Name.
        /// Splitting on underscore or matching that prefix cannot tell the two classes apart.
        /// </summary>
        public static class PageIdCardExpanded
        {
            public const string Name = "IDCards_Expanded";
            public const string Close = "Close";
            public const string Front = "Front";
            public const string Back = "Back";
        }

        /// <summary>
        /// Name "IDCards" also equals DashboardPage.IDCards. ImageFront and ImageBack are separate
        /// values from PageIdCardExpanded's Front and Back; for example, Name, ImageFront and Image
        /// give "IDCards_ImageFront_Image".
        /// </summary>
        public static class PageIdCards
        {
            public const string Name = "IDCards";
            public const string IDCard = "IDCard";
            public const string EmailCard = "EmailCard";
            public const string FaxCard = "FaxCard";
            public const string AddCard = "AddCard";
            public const string DeleteCard = "DeleteCard";
            public const string ImageFront = "ImageFront";
            public const string ImageBack = "ImageBack";
            public const string LastUpdated = "LastUpdated";
            public const string CardsCurrent = "CardsCurrent";
        }

        /// <summary>
        /// Login and Register repeat PageLogin's keys with identical values, and Login also equals
        /// PageLogin.Name. IdCard is singular, unlike the "IdCards" and "IDCards" values elsewhere.
        /// </summary>
        public static class PageLanding
        {
            public const string Name = "Landing";
            public const string Login = "Login";
            public const string Register = "Register";
            public const string LandingImage = "LandingImage";
            public const string IdCard = "IdCard";
        }

        /// <summary>
        /// Name and Login are both "Login", so Name, Login and Button give "Login_Login_Button".
        /// DorlezoLogin's value contains a space, which string.Format keeps in the middle slot.
        /// </summary>
        public static class PageLogin
        {
            public const string Name = "Login";
            public const string UserName = "UserName";
            public const string RememberMe = "RememberMe";
            public const string Login = "Login";
            public const string DorlezoLogin = "Dorlezo Login";
            public const string Cancel = "Cancel";
            public const string Register = "Register";
        }

        /// <summary>
        /// Name equals the class name. Its values mirror PageEstimateDrugFinalEstimation key for
        /// key except DrugType, so Name, YouPayValue and Label give
        /// "PageLowerCostOptions_YouPayValue_Label", which differs from that class's string only in
        /// the first slot.
        /// </summary>
        public static class PageLowerCostOptions
        {
            public const string Name = "PageLowerCostOptions";
            public const string DrugName = "DrugName";
            public const string DrugType = "DrugType";
            public const string FinalOrder = "FinalOrder";

            public const string RXName = "RXName";
            public const string RXType = "RXType";
            public const string DaysSupply = "DaysSupply";
            public const string Quantity = "Quantity";

            public const string TotalCost = "TotalCost";
            public const string TotalCostValue = "TotalCostValue";
            public const string PlanPay = "PlanPay";
            public const string PlanPayValue = "PlanPayValue";
            public const string YouPay = "YouPay";
            public const string YouPayValue = "YouPayValue";
            public const string CallUs = "CallUs";
            public const string RXYearlySavings = "RXYearlySavings";
            public const string RXYearlySavingsValue = "RXYearlySavingsValue";
        }

        /// <summary>
        /// Name equals the class name, and UserName equals PageLogin.UserName's value.
        /// MedicineOrderSegment and MedicineCabinetSegment are the only keys here ending in
        /// "Segment"; with the SegmentControl kind word they give
        /// "PageMedication_MedicineOrderSegment_SegmentControl".
        /// </summary>
        public static class PageMedication
        {
            public const string Name = "PageMedication";
            public const string MedicationName = "MedicationName";
            public const string MedicationType = "MedicationType";
            public const string MedicationSelect = "MedicationSelect";
            public const string Checkout = "Checkout";
            public const string NoMedication = "NoMedication";
            public const string ClearMedication = "ClearMedication";
            public const string LeftArrow = "LeftArrow";
            public const string RightArrow = "RightArrow";
            public const string UserName = "UserName";
            public const string MedicineOrderSegment = "MedicineOrderSegment";
            public const string MedicineCabinetSegment = "MedicineCabinetSegment";
            public const string MedicineOrders = "MedicineOrders";
        }

        /// <summary>
        /// Several values differ from their member names: RxNo supplies "RxLabel", RxNoValue
        /// supplies "RxValue" and FilledDate supplies "FilledDateLabel". Because only values reach
        /// the output, Name, RxNo and Label give "PageMedicationDetail_RxLabel_Label".
        /// </summary>
        public static class PageMedicationDetail
        {
            public const string Name = "PageMedicationDetail";
            public const string MedicationAndDosage = "MedicationAndDosage";
            public const string MedicationName = "MedicationName";
            public const string Dosage = "Dosage";
            public const string RxNo = "RxLabel";
            public const string RxNoValue = "RxValue";
            public const string FilledDate = "FilledDateLabel";
            public const string FilledDateValue = "FilledDateValue";
            public const string ExpireDate = "ExpireDate";
            public const string ExpireDateValue = "ExpireDateValue";
            public const string Refills = "Refills";
            public const string RefillsValue = "RefillsValue";
            public const string Pharmacy = "Pharmacy";
            public const string PharmacyNameValue = "PharmacyNameValue";
            public const string PharmacyPhoneValue = "PharmacyPhoneValue";
            public const string PharmacyAddresValue = "PharmacyAddressValue";
            public const string Prescriber = "Prescriber";
            public const string PrescriberNameValue = "PrescriberNameValue";
            public const string PrescriberAddressValue = "PrescriberAddressValue";
            public const string PrescriberPhoneValue = "PrescriberPhoneValue";
        }

        /// <summary>
        /// Name is "OrderReviewPage", while the OrderReview key inside the class has no "Page". Its
        /// refill, renewal and mail-service header values differ from RXCheckout's, which are
        /// "RefillsHeader", "RenewalsHeader" and "MailOrderHeader". Keys with the same role
        /// therefore do not produce matching strings across the two classes.
        /// </summary>
        public static class PageMedicationOrderReview
        {
            public const string Name = "OrderReviewPage";
            public const string SubTotal = "SubTotal";
            public const string TotalCostTitle = "TotalCostTitle";
            public const string TotalCostValue = "TotalCostValue";
            public const string Cancel = "Cancel";
            public const string ConfirmOrder = "ConfirmOrder";
            public const string ShippingMethod = "ShippingMethod";
            public const string ShippingMethodCost = "ShippingMethodCost";
            public const string RenewalWarning = "RenewalWarning";
            public const string MailOrderWarning = "MailOrderWarning";
            public const string OrderReview = "OrderReview";
            public const string RefillHeader = "RefillHeader";
            public const string RenewalHeader = "RenewalHeader";
            public const string MailServiceHeader = "MailServiceHeader";
            public const string MedicationName = "MedicationName";
            public const string MedicationDose = "MedicationDose";
            public const string MedicationCost = "MedicationCost";
        }

        /// <summary>
        /// The Keyboard and Picker keys each have Done and Cancel variants, separate from the
        /// page-level Save and Cancel. Cancel's value "Cancel" also appears in PageFaxDialog,
        /// PageIdCardCamera, PageLogin and PageMedicationOrderReview, so the first slot is what
        /// separates them.
        /// </summary>
        public static class PageMedicationShipping
        {
            public const string Name = "MedicationShippingPage";
            public const string ShippingAddress = "ShippingAddress";
            public const string PrevAddress = "PrevAddress";
            public const string NewAddress = "NewAddress";
            public const string AddressOne = "AddressOne";
            public const string AddressTwo = "AddressTwo";
            public const string City = "City";
            public const string State = "State";
            public const string ZipCode = "ZipCode";
            public const string Save = "Save";
            public const string Cancel = "Cancel";
            public const string KeyboardDone = "KeyboardDone";
            public const string KeyboardCancel = "KeyboardCancel";
            public const string PickerDone = "PickerDone";
            public const string PickerCancel = "PickerCancel";
            public const string Edit = "Edit";
            public const string Delete = "Delete";
        }

        /// <summary>
        /// Name "MemberPlan" equals PageViewController.Plan. The coverage block repeats
        /// DashboardPage's values, except that MemberName stands where DashboardPage has
        /// NameReturned and ProgressBar is absent. In-network and out-of-network keys mirror each
        /// other: each side has a header and six keys, Deductibles and OutOfPocket, each with
        /// BarGraph and Remaining variants.
        /// </summary>
        public static class PageMemberPlan
        {
            public const string Name = "MemberPlan";

            public const string Coverage = "Coverage";
            public const string InNetworkOutOfNetwork = "InNetworkOutOfNetwork";
            public const string MemberName = "MemberName";
            public const string Deductilbe = "Deductible";
            public const string OutofPocketMax = "OutofPocketMax";
            public const string Coverageoutof = "Coverageoutof";
            public const string CoverageRemaining = "CoverageRemaining";
            public const string ViewAllCoverage = "ViewAllCoverage";
            public const string NoCoverage = "NoCoverage";
            public const string InNetworkButton = "InNetworkButton";
            public const string OutOfNetworkButton = "OutOfNetworkButton";

            public const string AboutAssistanceService = "AboutAssistanceService";
            public const string WhatAtDoctor = "WhatAtDoctor";
            public const string HowMyPlanWorks = "HowMyPlanWorks";
            public const string HelpCoverage = "HelpCoverage";
            public const string FamilyFilter = "FamilyFilter";

            public const string InNetworkHeader = "InNetworkHeader";
            public const string InNetworkDeductibles = "InNetworkDeductibles";
            public const string InNetworkDeductiblesBarGraph = "InNetworkDeductiblesBarGraph";
            public const string InNetworkDeductiblesRemaining = "InNetworkDeductiblesRemaining";
            public const string InNetworkOutOfPocket = "InNetworkOutOfPocket";
            public const string InNetworkOutOfPocketBarGraph = "InNetworkOutOfPocketBarGraph";
            public const string InNetworkOutOfPocketRemaining = "InNetworkOutOfPocketRemaining";
            public const string OutOfNetworkHeader = "OutOfNetworkHeader";
            public const string OutOfNetworkDeductibles = "OutOfNetworkDeductibles";
            public const string OutOfNetworkDeductiblesBarGraph = "OutOfNetworkDeductiblesBarGraph";
            public const string OutOfNetworkDeductiblesRemaining = "OutOfNetworkDeductiblesRemaining";
            public const string OutOfNetworkOutOfPocket = "OutOfNetworkOutOfPocket";
            public const string OutOfNetworkOutOfPocketBarGraph = "OutOfNetworkOutOfPocketBarGraph";
            public const string OutOfNetworkOutOfPocketRemaining = "OutOfNetworkOutOfPocketRemaining";

            public const string FamilyFilterMember = "FamilyFilterMember";
            public const string FamilyFilterDone = "FamilyFilterDone";
            public const string FamilyFilterCancel = "FamilyFilterCancel";

            /// <summary>
            /// Code outside this class reaches these three as PageMemberPlan.Label and so on.
            /// Inside this class, an unqualified Label binds to this copy rather than
            /// QAConstants.Label. Label and Button currently hold the same values as the outer
            /// ones, and BarGraph has no outer counterpart.
            /// </summary>
            public const string Label = "Label";
            public const string Button = "Button";
            public const string BarGraph = "BarGraph";
        }

        /// <summary>
        /// Name "QuickCare" equals PageSearch.QuickCare. SearchStatus and SearchArea repeat
        /// PageFindCare's values, and SearchArea also matches PageUrgentCareSearch's.
        /// </summary>
        public static class PageQuickCare
        {
            public const string Name = "QuickCare";
            public const string QuickCareName = "QuickCareName";
            public const string QuickCareType = "QuickCareType";
            public const string QuickCareDistance = "QuickCareDistance";
            public const string Call = "Call";
            public const string Call911 = "Call911";
            public const string Call911Description = "Call911Description";
            public const string Close = "Close";
            public const string SearchStatus = "SearchStatus";
            public const string SearchArea = "SearchArea";
        }

        /// <summary>
        /// Name "PageQuickCareDetail" differs from PageSearchDetails.QuickCareDetailsName
        /// ("QuickCareDetailPage"), so the two yield different first slots. Labels append "Label"
        /// and values append "Value", as in PhoneNumberLabel and PhoneNumberValue.
        /// </summary>
        public static class PageQuickCareDetail
        {
            public const string Name = "PageQuickCareDetail";
            public const string ProviderNameValue = "ProviderNameValue";
            public const string PhoneNumberLabel = "PhoneNumberLabel";
            public const string PhoneNumberValue = "PhoneNumberValue";
            public const string ProviderAddressLabel = "ProviderAddressLabel";
            public const string ProviderAddressValue = "ProviderAddressValue";
            public const string HoursOfOperationLabel = "HoursOfOperationLabel";
            public const string HoursOfOperationValue = "HoursOfOperationValue";
        }

        /// <summary>
        /// Each option key has a partner with "Description" appended. VirtualVisits supplies
        /// "VirtualVists" and VirtualVisitsDescription supplies "VirtualVistsDescription", and
        /// matching has to use those values. PharmacySearch, UrgentCareSearch and QuickCare equal
        /// the Name values of PageFindCare, PageUrgentCareSearch and PageQuickCare.
        /// </summary>
        public static class PageSearch
        {
            public const string Name = "SearchPage";
            public const string VirtualVisits = "VirtualVists";
            public const string People = "People";
            public const string Places = "Places";
            public const string EstimateDrug = "EstimateDrug";
            public const string EstimateCare = "EstimateCare";
            public const string VirtualVisitsDescription = "VirtualVistsDescription";
            public const string PeopleDescription = "PeopleDescription";
            public const string PlacesDescription = "PlacesDescription";
            public const string EstimateDrugDescription = "EstimateDrugDescription";
            public const string EstimateCareDescription = "EstimateCareDescription";
            public const string PharmacySearch = "PharmacySearch";
            public const string PharmacySearchDescription = "PharmacySearchDescription";
            public const string UrgentCareSearch = "UrgentCareSearch";
            public const string UrgentCareSearchDescription = "UrgentCareSearchDescription";
            public const string QuickCare = "QuickCare";
            public const string QuickCareDescription = "QuickCareDescription";
        }

        /// <summary>
        /// There is no Name member here. Four DetailsName constants fill the first slot instead,
        /// and the remaining keys are shared by all four, so "HospitalDetails_PhoneNumber_Label"
        /// and "UrgentCareDetails_PhoneNumber_Label" differ only there. QuickCareDetailsName ends
        /// in "DetailPage", not "Details".
        /// </summary>
        public static class PageSearchDetails
        {
            public const string HospitalDetailsName = "HospitalDetails";
            public const string UrgentCareDetailsName = "UrgentCareDetails";
            public const string ConvenienceClinicDetailsName = "ConvenienceClinicDetails";
            public const string QuickCareDetailsName = "QuickCareDetailPage";
            public const string HospitalName = "HospitalName";
            public const string HospitalType = "HospitalType";
            public const string PhoneTitle = "PhoneTitle";
            public const string PhoneNumber = "PhoneNumber";
            public const string AddressTitle = "AddressTitle";
            public const string Address = "Address";
            public const string Additional = "Additional";
            public const string AdditionalLocations = "AdditionalLocations";
            public const string Provider = "Provider";
        }

        /// <summary>
        /// There are only two keys. Name, CellName and the Cell kind word give
        /// "SubmitClaimPage_CellName_Cell".
        /// </summary>
        public static class PageSubmitClaim
        {
            public const string Name = "SubmitClaimPage";
            public const string CellName = "CellName";
            public const string CellValue = "CellValue";
        }

        /// <summary>
        /// Name "UrgentCareSearch" equals PageSearch.UrgentCareSearch. HospitalName equals
        /// PageSearchDetails.HospitalName, and Filter and Distance repeat PageFindCare's values.
        /// </summary>
        public static class PageUrgentCareSearch
        {
            public const string Name = "UrgentCareSearch";
            public const string AddressBar = "AddressBar";
            public const string HospitalName = "HospitalName";
            public const string HospitalAddress = "HospitalAddress";
            public const string Filter = "Filter";
            public const string Distance = "Distance";
            public const string SearchArea = "SearchArea";
        }

        /// <summary>
        /// Several values equal other classes' Name values. Plan is "MemberPlan", the same as
        /// PageMemberPlan.Name; NurseLine equals UserRequestCallBackFromNurseLine.Name;
        /// PharmacySearch equals PageFindCare.Name. Message is lowercase "message".
        /// FinancialBalances holds "FinancialBalances", which matches neither
        /// PageFinancialBalances.Name nor its FinancialBalances key.
        /// </summary>
        public static class PageViewController
        {
            public const string Name = "ViewController";
            public const string EzConnect = "EzConnect";
            public const string MemberId = "MemberId";
            public const string Message = "message";
            public const string NurseLine = "NurseLine";
            public const string FinancialBalances = "FinancialBalances";
            public const string MemberPlanDeductibles = "MemberPlanDeductibles";
            public const string UserPreferences = "UserPreferences";
            public const string Plan = "MemberPlan";
            public const string ClaimsSummary = "ClaimsSummary";
            public const string MedicationDrawer = "MedicationDrawer";
            public const string PharmacySearch = "PharmacySearch";
        }

        /// <summary>
        /// The payment method, shipping address and shipping method groups each have Card, Change
        /// and Title keys plus their own value keys. The values of MedicationTotalTitle and
        /// MedicationTotalValue are spelled differently from their member names. Referencing the
        /// members rather than typing the text keeps matches exact.
        /// </summary>
        public static class RXCheckout
        {
            public const string Name = "RXCheckout";
            public const string MedicationInformation = "MedicationInformation";
            public const string MedicationRemove = "MedicationRemove";
            public const string RefillTitle = "RefillTitle";
            public const string PaymentMethodCard = "PaymentMethodCard";
            public const string PaymentMethodChange = "PaymentMethodChange";
            public const string PaymentMethodTitle = "PaymentMethodTitle";
            public const string PaymentMethodCardType = "PaymentMethodCardType";
            public const string PaymentMethodEndingIn = "PaymentMethodEndingIn";
            public const string PaymentMethodLastFour = "PaymentMethodLastFour";
            public const string ShippingAddressCard = "ShippingAddressCard";
            public const string ShippingAddressChange = "ShippingAddressChange";
            public const string ShippingAddressTitle = "ShippingAddressTitle";
            public const string ShippingAddressValue = "ShippingAddressValue";
            public const string ShippingMethodCard = "ShippingMethodCard";
            public const string ShippingMethodChange = "ShippingMethodChange";
            public const string ShippingMethodTitle = "ShippingMethodTitle";
            public const string ShippingMethodValue = "ShippingMethodValue";
            public const string PlaceOrder = "PlaceOrder";
            public const string MedicationOrderStatus = "MedicationOrderStatus";
            public const string MedicationName = "MedicationName";
            public const string MedicationDosage = "MedicationDosage";
            public const string MedicationPrice = "MedicationPrice";
            public const string MedicationTotalTitle = "MedicatiionTotalTitle";
            public const string MedicationTotalValue = "MedicatiionTotalValue";
            public const string RefillsHeader = "RefillsHeader";
            public const string RenewalsHeader = "RenewalsHeader";
            public const string RenewalsFooter = "RenewalsFooter";
            public const string MailOrderHeader = "MailOrderHeader";
            public const string MailOrderFooter = "MailOrderFooter";
        }

        /// <summary>
        /// Name "ScheduleCallBackPage" differs from the class name. The member content holds
        /// lowercase "content", while other classes use "Content". The TalkWithUs key equals
        /// TalkWithUs.Name, and Date and Time repeat the ContactUs and TalkWithUs values.
        /// </summary>
        public static class ScheduleACallback
        {
            public const string Name = "ScheduleCallBackPage";
            public const string TalkWithUs = "TalkWithUs";
            public const string WeWillCallYou = "WeWillCallYou";
            public const string content = "content";
            public const string DayAndDate = "DayAndDate";
            public const string PhoneNumber = "PhoneNumber";
            public const string Date = "Date";
            public const string Time = "Time";
            public const string TimeLabel = "TimeLabel";
        }

        /// <summary>
        /// Version and VersionNumber form a pair whose value half appends "Number" rather than
        /// "Value". Name, Logout and Button give "SettingsPage_Logout_Button".
        /// </summary>
        public static class SettingsPage
        {
            public const string Name = "SettingsPage";
            public const string EnablePushNotification = "EnablePushNotification";
            public const string SaveIDCard = "SaveIDCard";
            public const string UserHealthSafeIDSettings = "UserHealthSafeIDSettings";
            public const string PrivacyPolicy = "PrivacyPolicy";
            public const string TermsofUse = "TermsofUse";
            public const string Version = "Version";
            public const string VersionNumber = "VersionNumber";
            public const string Logout = "Logout";
        }

        /// <summary>
        /// Name equals ScheduleACallback.TalkWithUs. Phone here is "Phone", while ScheduleACallback
        /// and UserRequestCallBackFromNurseLine use "PhoneNumber" and ContactUs uses "phoneNum".
        /// </summary>
        public static class TalkWithUs
        {
            public const string Name = "TalkWithUs";
            public const string CallYou = "CallYou";
            public const string Questions = "Questions";
            public const string JustEnter = "JustEnter";
            public const string ClickHere = "ClickHere";
            public const string Available = "Available";
            public const string AvailableDatesTimes = "AvailableDatesTimes";
            public const string Phone = "Phone";
            public const string Date = "Date";
            public const string Time = "Time";
            public const string ScheduleCallBack = "ScheduleCallBack";
        }

        /// <summary>
        /// Name "NurseLine" matches PageViewController.NurseLine but not ContactUs.Nurseline
        /// ("Nurseline"), which differs in case. SavePhoneNumber and ClearPhoneNumber contain
        /// "PhoneNumber", so a contains match on that text hits three keys in this class.
        /// </summary>
        public static class UserRequestCallBackFromNurseLine
        {
            public const string Name = "NurseLine";
            public const string PhoneNumber = "PhoneNumber";
            public const string Call = "Call";
            public const string SavePhoneNumber = "SavePhoneNumber";
            public const string KeyboardGO = "KeyboardGO";
            public const string IntroductoryMsg = "IntroductoryMsg";
            public const string Error = "Error";
            public const string ClearPhoneNumber = "ClearPhoneNumber";
        }
    }
}
