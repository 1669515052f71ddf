/*
 * Keeps one process-wide cache of server responses and screen state that the app's screens share
 * through a single object. Instance builds that object lazily. Every member is public, so any code
 * can read or replace any cached value at any time, with no locking beyond creation. Each Clear
 * method resets one slice of the cache, either to null or to a new empty object, and logout calls
 * them in turn when the session ends. GetFindCareObjectFromId looks through the per-category
 * search results stored here, so the matching search must have filled its field first.
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Model;

namespace CrossCarrier.DataHolder
{
    /// <summary>
    /// Being sealed with a private constructor means Instance is the only way to get an object and
    /// no subclass can create another.
    /// </summary>
    public sealed class DataHolder
    {
        /// <summary>
        /// syncRoot guards only the creation step in Instance. It is not used around reads or
        /// writes of the cached fields.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// volatile makes the unlocked null check in Instance see a reference that another thread
        /// has fully published.
        /// </summary>
        private static volatile DataHolder instance;
        public string appEnvironment { get; set; }
        /// <summary>
        /// ClearMemberPrescriptionsData sets this to null rather than to an empty dictionary, so
        /// readers must check for null.
        /// </summary>
        public Dictionary<string, PrescriptionResponse> memberPrescriptionsDictionary;

        public MOMOrderDetail momsOnTheMove { get; set; }
        public ECC_Treatments eCC_Treatments { get; set; }

        public DefaultFilterOptions defaultFilterOptions { get; set; }
        public ProviderSearchResponse providerSearchData { get; set; }

        public List<ProviderSearch> providers { get; set; }

        public bool IsDashboardCardsOrderChanged { get; set; }
        public List<DashBoardCardOrder> dashboardCardsList { get; set; }

        /// <summary>
        /// OrderSegementSelected starts false, and ClearOrderSegementSelected (also run by logout)
        /// sets it back to false.
        /// </summary>
        public bool OrderSegementSelected = false;
        public bool iPreferencemanagemetSelected;
        public List<GenericFindCare> genericFindCareObjectList { get; set; }
        public PharmacySearch pharmacySearchData { get; set; }
        public TempUrgentCareSearch urgentCareSearchData { get; set; }
        public TempConvenienceCareSearch convenienceCareSearchData { get; set; }
        public TempQuickCareSearch quickCareSearchData { get; set; }
        public TempHospitalSearch hospitalSearchData { get; set; }
        public TempMentalHealthSubstanceAbuseSearch mhsaSearchData { get; set; }
        public TempPCPSearch pcpSearchData { get; set; }
        public IxmeliaClinicianResponse IxmeliaClinicianSearchData { get; set; }
        public IxmeliaFacilityResponse IxmeliaFacilitySearchData { get; set; }

        public DrugEstimateDrug DrugDetails { get; set; }
        public DrugEstimateFinal DrugFinalPrice { get; set; }
        public DrugEstimate DrugEstimate { get; set; }
        /// <summary>
        /// Fields like this one are given an object inline, and their Clear methods swap in a new
        /// empty object. They are non-null unless outside code assigns null to them.
        /// </summary>
        public PrescriptionResponse prescriptionData = new PrescriptionResponse();
        public NewAppBanner AppBanner { get; set; }
        

        public PharmacyDefault DefaultPharmacy { get; set; }
        public List<IdCard> IdCards { get; set; }
        public IdCard IdCardImages { get; set; }

        public FinancialAccountsResponse FinancialAccountsResponse { get; set; }
        public ClaimResponse ClaimData { get; set; }
        public MemberPlanDeductible MemberPlanDeductible { get; set; }

        public Address shippingAddress { get; set; }
        public Address shippingAddressData = new Address();

        public PaymentMethodResponse paymentMethodResponse { get; set; }

        public List<RxPaymentMethod> rxPaymentMethodResponse { get; set; }

        public RxShippingAddressList rxShippingAddress { get; set; }

        public List<HealthRecord> healthRecordsResponse { get; set; }

        public ShippingMethods shippingMethodData = new ShippingMethods();

        public PrescriptionsOrderResponse orderResponseData = new PrescriptionsOrderResponse();

        public OrderHistoryResponse orderHistoryData = new OrderHistoryResponse();

        public FamilyMemberResponse familyMemberResponseData { get; set; }

        public PersonalHealthDeviceDataResponse personalHealthDeviceData { get; set; }

        public PHDRegisteredDevices registeredHealthData { get; set; }

        public PillColorResponse PillColors { get; set; }

        public PillShapesResponse PillShapes { get; set; }

        public PillInfoResponse PillInfo { get; set; }

        public HealthInformationResponse HealthInfo { get; set; }

        public List<ContactUsConfiguration> ContactUsConfigurationList { get; set; }

        public EvidenceOfCoverage EvidenceOfCoverage { get; set; }

        public ProviderSearchFilter ProviderFilterObject { get; set; }

        public ManagedPreferenceResponse ManagedPreferenceData { get; set; }
        /// <summary>
        /// This copy has the same type as ManagedPreferenceData, but ClearManagedPreferenceData and
        /// logout reset only ManagedPreferenceData, so the copy keeps its value.
        /// </summary>
        public ManagedPreferenceResponse CopyManagedPreferenceData { get; set; }

        private DataHolder()
        {
        }

        /// <summary>
        /// Uses double-checked locking. The outer null check skips the lock once the object exists.
        /// The inner check, taken under the lock, stops two threads that both saw null from each
        /// building an object.
        /// </summary>
        public static DataHolder Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new DataHolder();
                        }
						// Runs only when the unlocked check saw no instance, so a new object
						// starts with lastUpdatedSteps at -1, the same value ClearMotionResponse
						// writes.
						instance.lastUpdatedSteps = -1;
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Scans the result list cached for the given category and returns the first entry whose id
        /// equals the given id by exact, case-sensitive string comparison. It returns null when
        /// nothing matches or the category has no case here. The return type is object, so the
        /// caller must cast to the category's type, for example PharmacySearchProvider for
        /// Pharmacy.
        /// </summary>
        public object GetFindCareObjectFromId(string id, ProviderSearchNode type)
        {
            switch (type)
            {
                case ProviderSearchNode.Pharmacy:
                    // Each case reads its cached search field directly, so that field must already
                    // hold a search response before its category is looked up.
                    foreach (PharmacySearchProvider pharmacy in pharmacySearchData.providers)
                    {
                        if (pharmacy.id == id)
                            return pharmacy;
                    }
                    break;
                case ProviderSearchNode.Urgent_Care_Clinic:
                    foreach (TempUrgentCare uc in urgentCareSearchData.urgentCares)
                    {
                        if (uc.id == id)
                        {
                            return uc;
                        }
                    }
                    break;
                case ProviderSearchNode.Convenience_Clinic:
                    foreach (TempConvenienceCare cc in convenienceCareSearchData.convenienceCares)
                    {
                        if (cc.id == id)
                        {
                            return cc;
                        }
                    }
                    break;
                case ProviderSearchNode.QuickCare:
                    foreach (TempQuickCare qc in quickCareSearchData.quickCares)
                    {
                        if (qc.id == id)
                        {
                            return qc;
                        }
                    }
                    break;
                case ProviderSearchNode.Hospital:
                    foreach (TempHospital hospital in hospitalSearchData.hopitals)
                    {
                        if (hospital.id == id)
                        {
                            return hospital;
                        }
                    }
                    break;
                case ProviderSearchNode.Behavioral_Facilities:
                    foreach (TempMentalHealthSubstanceAbuseCare mhsa in mhsaSearchData.mhsafCares)
                    {
                        if (mhsa.id == id)
                        {
                            return mhsa;
                        }
                    }
                    break;
                case ProviderSearchNode.Primary_Care_Physicians:
                    // ClearPCPSearchData and logout leave pcpSearchData null rather than empty, so
                    // a new PCP search must store results before this case can run.
                    foreach (TempPCP pcp in pcpSearchData.pcps)
                    {
                        if (pcp.id == id)
                        {
                            return pcp;
                        }
                    }
                    break;
                case ProviderSearchNode.Counselor:
                    // Counselors match on uniqueId, while every other case matches on id.
                    foreach (IxmeliaClinician counselor in IxmeliaClinicianSearchData.clinicianList)
                    {
                        if (counselor.uniqueId == id)
                        {
                            return counselor;
                        }
                    }
                    break;

                // Any category without a case here falls through to the null return below.
                default:
                    break;
            }
            return null;
        }

		/// <summary>
		/// Set to -1 when the object is created and again by ClearMotionResponse.
		/// </summary>
		public long lastUpdatedSteps{ get; set; }

        public void ClearProviderSearchFilter()
        {
            ProviderFilterObject = null;
        }
        public void ClearProviderSearchData()
        {
            providerSearchData = null;
            // Ends with the field holding a new empty ProviderSearchResponse rather than null. The
            // other Clear methods that follow the same null-then-new pattern likewise leave an
            // empty object behind.
            providerSearchData = new ProviderSearchResponse();
        }
        public void ClearProvidersData()
        {
            // logout does not call this method, so providers keeps its value across logout unless
            // this is called.
            providers = null;
        }

        public void ClearMotionResponse()
        {
            // Resets both step fields together: dailyStepsResponse becomes null and
            // lastUpdatedSteps returns to -1, its value at creation.
            dailyStepsResponse = null;
			lastUpdatedSteps = -1;
        }

        public void ClearGenericFindCareData()
        {
            // Assigns a new empty list instead of emptying the old one, so code still holding the
            // old list keeps its items.
            genericFindCareObjectList = new List<GenericFindCare>();
        }
        public void ClearPCPSearchData()
        {
            pcpSearchData = null;
        }
        public void ClearIxmeliaClinicianData()
        {
            IxmeliaClinicianSearchData = null;
            IxmeliaClinicianSearchData = new IxmeliaClinicianResponse();
        }
        public void ClearIxmeliaFacilityData()
        {
            IxmeliaFacilitySearchData = null;
            IxmeliaFacilitySearchData = new IxmeliaFacilityResponse();
        }
        public void ClearMemberPlanDeductible()
        {
            MemberPlanDeductible = null;
        }
        public void ClearPrescriptions()
        {
            prescriptionData = null;
            prescriptionData = new PrescriptionResponse();
        }

        public void ClearPaymentMethod()
        {
            paymentMethodResponse = null;
            paymentMethodResponse = new PaymentMethodResponse();
        }

        public void ClearShippingAddress()
        {
           
            shippingAddressData = null;
            shippingAddressData = new Address();
        }

        public void ClearShippingMethods()
        {
           
            shippingMethodData = null;
            shippingMethodData = new ShippingMethods();
        }

        public void ClearOrderResponse()
        {
           
            orderResponseData = null;
            orderResponseData = new PrescriptionsOrderResponse();
        }

        public void ClearOrderHistory()
        {

            orderHistoryData = null;
            orderHistoryData = new OrderHistoryResponse();
        }
        public void ClearDashboardCardsList()
        {
            dashboardCardsList = null;
            dashboardCardsList = new List<DashBoardCardOrder>();
        }
        public void ClearFinancialAccountsResponse()
        {
            FinancialAccountsResponse = null;
        }
        public void ClearIdCards()
        {
            IdCards = null;
            IdCards = new List<IdCard>();
        }
        public void ClearIdCardImages()
        {
            IdCardImages = null;
            IdCardImages = new IdCard();
        }
        public void ClearDrugDetails()
        {
            DrugDetails = null;
            DrugDetails = new DrugEstimateDrug();
        }
        public void ClearDrugFinalPrice()
        {
            DrugFinalPrice = null;
            DrugFinalPrice = new DrugEstimateFinal();
        }
        public void ClearDrugEstimate()
        {
            DrugEstimate = null;
            DrugEstimate = new DrugEstimate();
        }

        public void ClearPharmacySearchData()
        {
            pharmacySearchData = null;
            pharmacySearchData = new PharmacySearch();
        }
        public void ClearDefaultPharmacy()
        {
            DefaultPharmacy = null;
            DefaultPharmacy = new PharmacyDefault();
        }
        public void ClearClaimsData()
        {
            ClaimData = null;
            ClaimData = new ClaimResponse();
        }
		/// <summary>
		/// claimEOBImage has no Clear method of its own; logout sets it to null directly.
		/// </summary>
		public ClaimEOBImage claimEOBImage { get; set; }
        public void ClearFamilyMembersData()
        {
            familyMemberResponseData = null;
            familyMemberResponseData = new FamilyMemberResponse();
        }
        public void ClearMemberPrescriptionsData()
        {
            memberPrescriptionsDictionary = null;
            familyMemberResponseData = new FamilyMemberResponse();
        }
        public void ClearPersonalHealthDeviceData()
        {
            // Resets both device fields at once, giving the device data response and the
            // registered devices each a new empty object.
            personalHealthDeviceData = null;
            personalHealthDeviceData = new PersonalHealthDeviceDataResponse();
            registeredHealthData = null;
            registeredHealthData = new PHDRegisteredDevices();
        }

        public void ClearPillColorData()
        {
            PillColors = null;
            PillColors = new PillColorResponse();
        }

        public void ClearPillShapeData()
        {
            PillShapes = null;
            PillShapes = new PillShapesResponse();
        }

        public void ClearPillInfoData()
        {
            PillInfo = null;
            PillInfo = new PillInfoResponse();
        }

        public void ClearHealthInfoData()
        {
            HealthInfo = null;
            HealthInfo = new HealthInformationResponse();
        }

        public void ClearContactUsConfiguration()
        {
            ContactUsConfigurationList = null;
            ContactUsConfigurationList = new List<ContactUsConfiguration>();
        }

        public void ClearMomOrderDetails()
        {
            momsOnTheMove = null;
        }

        public void ClearEvidenceOfCoverageData()
        {
            EvidenceOfCoverage = null;
            EvidenceOfCoverage = new EvidenceOfCoverage();
        }

        public void ClearOrderSegementSelected()
        {
            OrderSegementSelected = false;
        }
        public string ChangeMyPcpHoursText { get; set; }
        public void ClearChangeMyPcpHoursText()
        {
            // Resets to an empty string rather than null, so readers can use the text without a
            // null check.
            ChangeMyPcpHoursText = string.Empty;
        }

        public void ClearManagedPreferenceData()
        {
            ManagedPreferenceData = null;
            ManagedPreferenceData = new ManagedPreferenceResponse();
        }

        /// <summary>
        /// This list is separate from healthRecordsResponse. ClearHealthRecord and logout reset
        /// only healthRecordsResponse.
        /// </summary>
        public List<HealthRecord> iHealthRecordList { get; set; }

        public void ClearRxPaymentMethod()
        {
            rxPaymentMethodResponse = null;
            rxPaymentMethodResponse = new List<RxPaymentMethod>();
        }
        public void ClearHealthRecord() 
        {
            healthRecordsResponse = null;
            healthRecordsResponse = new List<HealthRecord>();
        }
        public void ClearRxShippingAddress()
        {
            rxShippingAddress = null;
            rxShippingAddress = new RxShippingAddressList();
        }
        /// <summary>
        /// These three payment fields have no Clear method; logout sets them to null directly.
        /// </summary>
        public DueBalanceMedCab dueBalanceMedCab { get; set; }
        public string dueBalance { get; set; }
        public string paymentId { get; set; }

        public void ClearAppBanner()
        {
            AppBanner = null;
            AppBanner = new NewAppBanner();
        }
        public NewAppMessageResponse AppMessageResponseData { get; set; }

        public MotionDailyStepsResponse dailyStepsResponse { get; set; }

        /// <summary>
        /// Runs every Clear method except ClearProvidersData, then nulls the payment and EOB
        /// fields. The calls touch separate fields, so their order carries no dependency. Afterward
        /// most cleared fields hold new empty objects. FinancialAccountsResponse,
        /// MemberPlanDeductible, pcpSearchData, ProviderFilterObject, momsOnTheMove and
        /// memberPrescriptionsDictionary are left null. Fields no call here touches, such as
        /// appEnvironment, providers and shippingAddress, keep their values.
        /// </summary>
        public void logout()
        {
            ClearProviderSearchData();
            ClearGenericFindCareData();
            ClearPCPSearchData();
            ClearIxmeliaClinicianData();
            ClearMotionResponse();
            ClearIxmeliaFacilityData();
            ClearPharmacySearchData();
            ClearClaimsData();
            ClearMemberPlanDeductible();
            ClearPrescriptions();
            ClearShippingAddress();
            ClearShippingMethods();
            ClearOrderResponse();
            ClearOrderHistory();
            ClearFinancialAccountsResponse();
            ClearIdCards();
            ClearIdCardImages();
            ClearDrugDetails();
            ClearDrugFinalPrice();
            ClearDrugEstimate();
            ClearDefaultPharmacy();
            ClearFamilyMembersData();
            ClearPersonalHealthDeviceData();
            ClearPillColorData();
            ClearPillShapeData();
            ClearPillInfoData();
            ClearHealthInfoData();
            ClearContactUsConfiguration();
            ClearProviderSearchFilter();
            ClearMomOrderDetails();
            ClearEvidenceOfCoverageData();
            ClearOrderSegementSelected();
            ClearChangeMyPcpHoursText();
            ClearManagedPreferenceData();
            ClearRxPaymentMethod();
            ClearRxShippingAddress();
            ClearDashboardCardsList();
            ClearAppBanner();
            ClearMemberPrescriptionsData();
            ClearHealthRecord();
            ClearPaymentMethod();
            dueBalanceMedCab = null;
            dueBalance = null;
            paymentId = null;
            claimEOBImage = null;

        }
    }
}
