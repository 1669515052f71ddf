/*
 * Maps provider-search feature codes and search nodes to the values the search screens need: a
 * ProviderSearchNode, a menu level, category flags, analytics strings and premium designations. It
 * also builds filter options and display text from ProviderSearch results. A feature code usually
 * enters through GetSearchNodeFromFeatureCode, and the node it returns is then passed to the
 * IsPeopleSearch, IsPlacesSearch, IsMedicalSearch and related predicates and to the two analytics
 * methods. The result helpers read only the first entry of each provider's locations list, so data
 * on any later location is ignored throughout. The class keeps no state that these methods read or
 * change, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using static CrossCarrier.Model.Account;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;
using Newtonsoft.Json;

namespace CrossCarrier.Utilities
{
	/// <summary>
	/// Static helper class whose extension methods (IsPeopleSearch, IsVisionSearch, IsDentalSearch,
	/// IsIxmeliaSearch, CloneJson and the result helpers) can be called on ProviderSearchNode
	/// values and provider lists, while the other methods are called through the class name.
	/// </summary>
	public static class ProviderSearchUtilities
	{
		private static Dictionary<ProviderSearchNode, List<string>> filterDictionary = new Dictionary<ProviderSearchNode, List<string>>();

		/// <summary>
		/// Turns a menu feature code into the node that drives the search, using an exact,
		/// case-sensitive string switch. Several codes can share one node, for example both
		/// hospital codes give Hospital. The result can depend on more than the code: the
		/// specialist code also reads userType, and "PLACES" reads the shared configuration. Some
		/// nodes returned here (QuickCare, People, Places_Other, Specialty_Care,
		/// SpecialistCategories, InternationalSearch, UnitedStatesSearch) are in neither the
		/// IsPeopleSearch list nor the IsPlacesSearch list, so callers must not assume every valid
		/// node is one of the two.
		/// </summary>
		public static ProviderSearchNode GetSearchNodeFromFeatureCode(string featureCode, UserType userType)
		{
			var returnValue = ProviderSearchNode.InvalidSearch; // a feature that is no provider search (its only caller, MainSearchAdapter, checks InvalidSearch)
			// A null featureCode matches no case label, so it falls through the switch and the
			// method returns the InvalidSearch default. The same happens for any code whose
			// spelling or casing differs from a label.
			switch (featureCode)
			{
				case "QUICK_CARE":
					returnValue = ProviderSearchNode.QuickCare;
					break;

				case "PLACES_CLINICS":
					returnValue = ProviderSearchNode.Places_Clinics;
					break;

				case "PLACES_CLINICS_CONVENIENCE_CLINIC":
					returnValue = ProviderSearchNode.Convenience_Clinic;
					break;
				case "PLACES_CLINICS_URGENT_CARE_CLINIC":
					returnValue = ProviderSearchNode.Urgent_Care_Clinic;
					break;
				// The singular and plural hospital codes give the same node, but
				// GetLevelFromFeatureCode gives them different levels (1 and 2), so the two codes
				// are not interchangeable in the menu.
				case "PLACES_HOSPITAL":
				case "PLACES_HOSPITALS":
					returnValue = ProviderSearchNode.Hospital;
					break;
				case "PLACES_SPECIALITY_CENTERS":
					returnValue = ProviderSearchNode.Places_Specialty_Centers;
					break;
				case "PLACES_BEHAVIORAL":
					returnValue = ProviderSearchNode.Behavioral_Facilities;
					break;
				case "PLACES_PHARMACY":
					returnValue = ProviderSearchNode.Pharmacy;
					break;
				case "PLACES_OTHERPLACES":
					returnValue = ProviderSearchNode.Places_Other;
					break;
				// Three codes end at Medical_Imaging_Centers: this one, the specialty-centers
				// imaging code and the specialty-care imaging code further down.
				case "PLACES_LABSANDIMAGING":
					returnValue = ProviderSearchNode.Medical_Imaging_Centers;
					break;
                case "PLACES_SPECIALITY_CENTERS_MEDICALIMAGINGCENTERS":
                    returnValue = ProviderSearchNode.Medical_Imaging_Centers;
                    break;
                // This code and PLACES_SPECIALITY_CENTERS_LABORATORYFACILITIES both give
                // Laboratory_Facilities.
                case "PLACES_LABSANDIMAGING_LABORATORYFACILITIES":
                    returnValue = ProviderSearchNode.Laboratory_Facilities;
                    break;
                // Medical suppliers share their node with the specialty-centers supplies code
                // below, so analytics and page type cannot tell the two entry points apart.
                case "PLACES_MEDICAL_SUPPLIERS":
					returnValue = ProviderSearchNode.Medical_Supplies_and_Equipment;
					break;
				case "PLACES_SPECIALITY_CENTERS_BIRTHING":
					returnValue = ProviderSearchNode.Birthing_Center;
					break;
				case "PLACES_SPECIALITY_CENTERS_BLOODBANKING":
					returnValue = ProviderSearchNode.Blood_Banking;
					break;
				case "PLACES_SPECIALITY_CENTERS_COMMUNITYCLINICS":
					returnValue = ProviderSearchNode.Community_Clinics;
					break;
				case "PLACES_SPECIALITY_CENTERS_DAYCAREANDASSISTEDLIVING":
					returnValue = ProviderSearchNode.Day_Care_and_Assisted_Living;
					break;
				case "PLACES_SPECIALITY_CENTERS_DIAGNOSTICORTREATMENTCENTER":
					returnValue = ProviderSearchNode.Diagnostic_or_Treatment_Center;
					break;
				case "PLACES_SPECIALITY_CENTERS_DIALYSISCENTER":
					returnValue = ProviderSearchNode.Dialysis_Center;
					break;
				case "PLACES_SPECIALITY_CENTERS_DIABETESEDUCATIONCENTER":
					returnValue = ProviderSearchNode.Diabetes_Education_Center;
					break;
				case "PLACES_SPECIALITY_CENTERS_HOMEHEALTHCARE":
					returnValue = ProviderSearchNode.Home_Health_Care;
					break;
				case "PLACES_SPECIALITY_CENTERS_HOSPICE":
					returnValue = ProviderSearchNode.Hospice;
					break;
				case "PLACES_SPECIALITY_CENTERS_LABORATORYFACILITIES":
					returnValue = ProviderSearchNode.Laboratory_Facilities;
					break;
				case "PLACES_SPECIALITY_CENTERS_MEDICALSUPPLIESANDEQUIPMENT":
					returnValue = ProviderSearchNode.Medical_Supplies_and_Equipment;
					break;
				case "PLACES_SPECIALITY_CENTERS_REHABILITATIONCENTERS":
					returnValue = ProviderSearchNode.Rehabilitation_Centers;
					break;
				case "PLACES_SPECIALITY_CENTERS_SPECIALTYMEDICINE":
					returnValue = ProviderSearchNode.Specialty_Medicine;
					break;
				case "PLACES_SPECIALITY_CENTERS_SURGICALCENTER":
					returnValue = ProviderSearchNode.Surgical_Center;
					break;
				case "PLACES_SPECIALITY_CENTERS_URGENTCARECENTERSANDCLINICS":
					returnValue = ProviderSearchNode.Urgent_Care_Centers_and_Clinics;
					break;
				// The bare People node is in none of the category lists of IsPeopleSearch or
				// IsPlacesSearch, so IsMedicalSearch returns false for it.
				case "PEOPLE":
					returnValue = ProviderSearchNode.People;
					break;
				// Three primary-care codes (this pair and the family-doctor code) all resolve to
				// Primary_Care_Physicians.
				case "PEOPLE_PRIMARY_CARE":
				case "PEOPLE_PRIMARY_CARE_PCP":
					returnValue = ProviderSearchNode.Primary_Care_Physicians;
					break;
				case "PEOPLE_PRIMARY_CARE_FAMILYDOCTOR":
					returnValue = ProviderSearchNode.Primary_Care_Physicians;
					break;
				case "PEOPLE_PRIMARY_CARE_SPECIALIST":
					// The specialist code is the only case here that reads userType. One
					// particular user type gets SpecialistCategories and every other value gets
					// Specialist. Only Specialist is in the IsPeopleSearch list.
					returnValue = userType == UserType.LegacyDorlezo ? ProviderSearchNode.SpecialistCategories : ProviderSearchNode.Specialist;
					break;
				case "PEOPLE_PRIMARY_CARE_INTERNIST":
					returnValue = ProviderSearchNode.Internist;
					break;
				case "PEOPLE_PRIMARY_CARE_OBGYN":
					returnValue = ProviderSearchNode.OB_Gyn;
					break;
				case "PEOPLE_PRIMARY_CARE_OBSTETRICIAN":
					returnValue = ProviderSearchNode.Obstetrics;
					break;
				case "PEOPLE_PRIMARY_CARE_PEDIATRICIAN":
					returnValue = ProviderSearchNode.Pediatrics;
					break;
				// The primary-care "other physicians" code and SPECIALTY_CARE_OTHER_SPECIALTIES
				// both resolve to Other_Specialties.
				case "PEOPLE_PRIMARY_CARE_OTHERPHYSICIANS":
					returnValue = ProviderSearchNode.Other_Specialties;
					break;
				// Counselor codes give Behavioral_Practitioners, which IsIxmeliaSearch treats as
				// behavioral, so IsMedicalSearch excludes it even though IsPeopleSearch accepts
				// it.
				case "PEOPLE_SPECIALTY_CARE_COUNSELOR":
					returnValue = ProviderSearchNode.Behavioral_Practitioners;
					break;
				case "PEOPLE_DENTIST":
					returnValue = ProviderSearchNode.Dentist;
					break;
				case "SPECIALTY_CARE":
					returnValue = ProviderSearchNode.Specialty_Care;
					break;
				case "SPECIALTY_CARE_ACUPUNCTURE":
					returnValue = ProviderSearchNode.Acupuncture;
					break;
				case "SPECIALTY_CARE_ALLERGISTIMMUNOLOGIST":
					returnValue = ProviderSearchNode.Allergist_Immunologist;
					break;
				case "SPECIALTY_CARE_ANATOMICCLINICALPATHOLOGIST":
					returnValue = ProviderSearchNode.Anatomic_and_Clinical_Pathology;
					break;
				case "SPECIALTY_CARE_AUDIOLOGIST":
					returnValue = ProviderSearchNode.Audiology;
					break;
				case "SPECIALTY_CARE_CARDIOLOGIST":
					returnValue = ProviderSearchNode.Cardiologist;
					break;
				case "SPECIALTY_CARE_CHIROPRACTOR":
					returnValue = ProviderSearchNode.Chiropracter;
					break;
				case "SPECIALTY_CARE_CLINICALGENETICIST":
					returnValue = ProviderSearchNode.Clinical_Geneticist;
					break;
				case "SPECIALTY_CARE_CRITICALURGENTCARE":
					returnValue = ProviderSearchNode.Critical_Urgent_Care;
					break;
				case "SPECIALTY_CARE_DERMATOLOGIST":
					returnValue = ProviderSearchNode.Dermatologist;
					break;
				case "SPECIALTY_CARE_ENDOCRINOLOGIST":
					returnValue = ProviderSearchNode.Endocrinologist;
					break;
				case "SPECIALTY_CARE_GASTROENTEROLOGIST":
					returnValue = ProviderSearchNode.Gastroenterology;
					break;
				case "PEOPLE_PRIMARY_CARE_GENERALIST":
					returnValue = ProviderSearchNode.Generalist;
					break;
				case "SPECIALTY_CARE_GERIATRICIAN":
					returnValue = ProviderSearchNode.Geriatrician;
					break;
				case "SPECIALTY_CARE_GYNECOLOGIST":
					returnValue = ProviderSearchNode.Gynecologist;
					break;
				case "SPECIALTY_CARE_HEMATOLOGIST":
					returnValue = ProviderSearchNode.Hematologist;
					break;
				case "SPECIALTY_CARE_HOSPITALIST":
					returnValue = ProviderSearchNode.Hospitalist;
					break;
				case "SPECIALTY_CARE_INFECTIOUSDISEASEDOCTOR":
					returnValue = ProviderSearchNode.Infectious_Disease;
					break;
				case "SPECIALTY_CARE_MASSAGETHERAPIST":
					returnValue = ProviderSearchNode.Massage_Therapist;
					break;
				case "SPECIALTY_CARE_MEDICALIMAGINGCENTERS":
					returnValue = ProviderSearchNode.Medical_Imaging_Centers;
					break;
				case "SPECIALTY_CARE_NEONATOLOGIST":
					returnValue = ProviderSearchNode.Neonatologist;
					break;
				case "SPECIALTY_CARE_NEPHROLOGIST":
					returnValue = ProviderSearchNode.Nephrologist;
					break;
				case "SPECIALTY_CARE_NEUROLOGIST":
					returnValue = ProviderSearchNode.Neurologist;
					break;
				case "SPECIALTY_CARE_NEUROSURGEON":
					returnValue = ProviderSearchNode.Neurosurgeon;
					break;
				// Some labels mix upper and lower case (this one, Pathologist, Pediatrician,
				// Pulmonologist, Rheumatologist), and the incoming code must match that casing
				// exactly or the result is InvalidSearch.
				case "SPECIALTY_CARE_NuclearMedicineDoctor":
					returnValue = ProviderSearchNode.Nuclear_Medicine_Doctor;
					break;
				case "SPECIALTY_CARE_NUTRITIONIST":
					returnValue = ProviderSearchNode.Nutritionist;
					break;
				case "SPECIALTY_CARE_OBSTETRICIAN":
					returnValue = ProviderSearchNode.Obstetrician;
					break;
				case "SPECIALTY_CARE_OCCUPATIONALMEDICINEDOCTOR":
					returnValue = ProviderSearchNode.Occupational_Medicine_Doctor;
					break;
				case "SPECIALTY_CARE_ONCOLOGIST":
					returnValue = ProviderSearchNode.Oncologist;
					break;
				case "SPECIALTY_CARE_OPHTHALMOLOGIST":
					returnValue = ProviderSearchNode.Ophthalmologist;
					break;
				case "SPECIALTY_CARE_OPTOMETRIST":
					returnValue = ProviderSearchNode.Optometrist;
					break;
				case "SPECIALTY_CARE_ORALMAXILLOFACIALSURGEON":
					returnValue = ProviderSearchNode.Oral_and_Maxillofacial_Surgeon;
					break;
				case "SPECIALTY_CARE_ORTHOPEDICSURGEON":
					returnValue = ProviderSearchNode.Orthopedic_Surgeon;
					break;
				// The orthopedist code and the orthopedic surgeon code share Orthopedic_Surgeon.
				// Their levels differ, though: 1 here and 3 for the surgeon code.
				case "SPECIALTY_CARE_ORTHOPEDIST":
					returnValue = ProviderSearchNode.Orthopedic_Surgeon;
					break;
				case "SPECIALTY_CARE_OTOLARYNGOLOGISTENT":
					returnValue = ProviderSearchNode.Otolaryngologist_ENT;
					break;
				case "SPECIALTY_CARE_OTHER_SPECIALTIES":
					returnValue = ProviderSearchNode.Other_Specialties;
					break;
				case "SPECIALTY_CARE_Pathologist":
					returnValue = ProviderSearchNode.Pathologist;
					break;
				// The specialty-care pediatrician code gives Pediatric_General. The primary-care
				// pediatrician code above gives Pediatrics, a separate node with its own entry in
				// IsPeopleSearch.
				case "SPECIALTY_CARE_Pediatrician":
					returnValue = ProviderSearchNode.Pediatric_General;
					break;
				case "SPECIALTY_CARE_PEDIATRICSPECIALIST":
					returnValue = ProviderSearchNode.Pediatric_Specialist;
					break;
				case "SPECIALTY_CARE_PHYSICALTHERAPIST":
					returnValue = ProviderSearchNode.Physical_Therapist;
					break;
				case "SPECIALTY_CARE_PLASTICSURGEON":
					returnValue = ProviderSearchNode.Plastic_Surgeon;
					break;
				case "SPECIALTY_CARE_PODIATRIST":
					returnValue = ProviderSearchNode.Podiatrist;
					break;
				case "SPECIALTY_CARE_Pulmonologist":
					returnValue = ProviderSearchNode.Pulmonologist;
					break;
				case "SPECIALTY_CARE_RADIOLOGIST":
					returnValue = ProviderSearchNode.Radiologist;
					break;
				case "SPECIALTY_CARE_Rheumatologist":
					returnValue = ProviderSearchNode.Rheumatologist;
					break;
				// Both sleep codes end at Sleep_Study.
				case "SPECIALTY_CARE_SLEEPSPECIALIST":
				case "SPECIALTY_CARE_SLEEPSTUDY":
					returnValue = ProviderSearchNode.Sleep_Study;
					break;
				case "SPECIALTY_CARE_SPEECHPATHOLOGIST":
					returnValue = ProviderSearchNode.Speech_Pathologist;
					break;
				case "SPECIALTY_CARE_SPORTSMEDICINEPHYSICIAN":
					returnValue = ProviderSearchNode.Sports_Medicine_Physician;
					break;
				case "SPECIALTY_CARE_SURGEON":
					returnValue = ProviderSearchNode.Surgeon;
					break;
				case "SPECIALTY_CARE_UROLOGIST":
					returnValue = ProviderSearchNode.Urologist;
					break;
				case "INTERNATIONAL_SEARCH":
					returnValue = ProviderSearchNode.InternationalSearch;
					break;
				case "UNITED_STATES_SEARCH":
					returnValue = ProviderSearchNode.UnitedStatesSearch;
					break;
				// These four codes give the CNS nodes that IsCAndSSearch recognises. The "PLACES"
				// case below can also give CNS_Facilities.
				case "PROVIDERS":
					returnValue = ProviderSearchNode.CNS_Providers;
					break;
				case "PEOPLE_PRIMARY_CARE_PROVIDER":
					returnValue = ProviderSearchNode.CNS_Providers_PCP;
					break;
				case "FACILITIES":
					returnValue = ProviderSearchNode.CNS_Facilities;
					break;
                case "HCBS":
					returnValue = ProviderSearchNode.CNS_HCBS;
					break;
				case "PLACES":
					// "PLACES" is the only case whose result depends on the shared configuration.
					// When IsCandSUser() is true the search becomes CNS_Facilities, otherwise the
					// generic Places node. The same code can therefore produce different nodes for
					// different users.
					returnValue = Model.Configuration.Configuration.SharedConfiguration.IsCandSUser() ? ProviderSearchNode.CNS_Facilities : ProviderSearchNode.Places;
					break;
				case "PEOPLE_VISION_SEARCH":
					returnValue = ProviderSearchNode.IDV_Providers;
					break;
				case "PLACES_VISION_SEARCH":
					returnValue = ProviderSearchNode.IDV_Facilities;
					break;
				// The people and places dental codes both give IDD_Providers, so no feature code
				// here ever produces IDD_Facilities, even though IsDentalSearch and the analytics
				// methods handle that node.
				case "PEOPLE_DENTAL_SEARCH":
				case "PLACES_DENTAL_SEARCH":
					returnValue = ProviderSearchNode.IDD_Providers;
					break;
				
			}

			// Returns either the node set by a matching case or the initial InvalidSearch value.
			return returnValue;
		}

		/// <summary>
		/// True for exactly seven feature codes, compared with ordinal, case-sensitive equality.
		/// Any other code, including null, gives false. The feature argument itself must not be
		/// null, because FeatureCode is read on it directly.
		/// </summary>
		public static bool isNotProviderSearchFeature(Feature feature)
		{
			return feature.FeatureCode == "EST_DRUG_COST"
				   || feature.FeatureCode == "EST_HEALTH_COST"
				   || feature.FeatureCode == "CARECOSTESTIMATORIOWA"
				   || feature.FeatureCode == "UNDERSTAND_CARE_OPTIONS"
				   || feature.FeatureCode == "NOWCLINIC"
				   || feature.FeatureCode == "VIRTUAL_VISITS"
				   || feature.FeatureCode == "RECOMMENDEDLINKS";
		}

		/// <summary>
		/// True for four nodes: Hospital, Urgent_Care_Clinic, Convenience_Clinic and QuickCare.
		/// Every other node gives false. All four can be produced by GetSearchNodeFromFeatureCode.
		/// </summary>
		public static bool IsHospitalAndUrgentAndConvenienceCare(ProviderSearchNode SearchType)
		{
			var IsHospital = SearchType == ProviderSearchNode.Hospital;
			var IsUrgentCare = SearchType == ProviderSearchNode.Urgent_Care_Clinic;
			var IsConvenienceCare = SearchType == ProviderSearchNode.Convenience_Clinic;
			var IsQuickCare = SearchType == ProviderSearchNode.QuickCare;
			return IsHospital || IsUrgentCare || IsConvenienceCare || IsQuickCare;

		}

		/// <summary>
		/// Extension method that classifies a node as a search for individual practitioners. It
		/// checks a fixed case list, and anything not listed, including People,
		/// SpecialistCategories and QuickCare, returns false. No node in this list appears in the
		/// IsPlacesSearch list, so a node can be a people search or a places search but not both.
		/// </summary>
		public static bool IsPeopleSearch(this ProviderSearchNode SearchType)
		{
			switch (SearchType)
			{
				case ProviderSearchNode.Counselor:
				case ProviderSearchNode.Dentist:
				case ProviderSearchNode.Pediatrics:
				case ProviderSearchNode.Occupational_Medicine_Doctor:
				case ProviderSearchNode.Nutritionist:
				case ProviderSearchNode.Endocrinologist:
				case ProviderSearchNode.Massage_Therapist:
				case ProviderSearchNode.Speech_Pathologist:
				case ProviderSearchNode.Pediatric_General:
				case ProviderSearchNode.Allergist_Immunologist:
				case ProviderSearchNode.Gynecologist:
				case ProviderSearchNode.Other_Specialties:
				case ProviderSearchNode.Rheumatologist:
				case ProviderSearchNode.Geriatrician:
				case ProviderSearchNode.Oncologist:
				case ProviderSearchNode.Pathologist:
				case ProviderSearchNode.Dermatologist:
				case ProviderSearchNode.Hospitalist:
				case ProviderSearchNode.Nephrologist:
				case ProviderSearchNode.Hematologist:
				case ProviderSearchNode.Optometrist:
				case ProviderSearchNode.Pulmonologist:
				case ProviderSearchNode.OB_Gyn:
				case ProviderSearchNode.Surgeon:
				case ProviderSearchNode.Clinical_Geneticist:
				case ProviderSearchNode.Neonatologist:
				case ProviderSearchNode.Physical_Therapist:
				case ProviderSearchNode.Infectious_Disease:
				case ProviderSearchNode.Plastic_Surgeon:
				case ProviderSearchNode.Sports_Medicine_Physician:
				case ProviderSearchNode.Sleep_Study:
				case ProviderSearchNode.Acupuncture:
				case ProviderSearchNode.Cardiologist:
				case ProviderSearchNode.Generalist:
				case ProviderSearchNode.Nuclear_Medicine_Doctor:
				case ProviderSearchNode.Orthopedic_Surgeon:
				case ProviderSearchNode.Otolaryngologist_ENT:
                case ProviderSearchNode.Primary_Care_Physicians:
                case ProviderSearchNode.Obstetrician:
				case ProviderSearchNode.Podiatrist:
				case ProviderSearchNode.Anatomic_and_Clinical_Pathology:
				case ProviderSearchNode.Ophthalmologist:
				case ProviderSearchNode.Gastroenterology:
				case ProviderSearchNode.Audiology:
				case ProviderSearchNode.Neurologist:
				case ProviderSearchNode.Oral_and_Maxillofacial_Surgeon:
				case ProviderSearchNode.Neurosurgeon:
				case ProviderSearchNode.Obstetrics:
				case ProviderSearchNode.Urologist:
				case ProviderSearchNode.Internist:
				case ProviderSearchNode.Chiropracter:
                case ProviderSearchNode.Pediatric_Specialist:
				case ProviderSearchNode.Radiologist:
                case ProviderSearchNode.Critical_Urgent_Care:
				case ProviderSearchNode.CNS_Providers:
				case ProviderSearchNode.CNS_Providers_PCP:
                // The behavioral, dental (IDD_Providers) and vision (IDV_Providers) practitioner
                // nodes count as people searches here. IsMedicalSearch then removes them through
                // its own exclusions.
                case ProviderSearchNode.Behavioral_Practitioners:
				case ProviderSearchNode.Medical_Practitioners:
				case ProviderSearchNode.IDD_Providers:
				case ProviderSearchNode.IDV_Providers:
				// Only Specialist is listed. SpecialistCategories, which
				// GetSearchNodeFromFeatureCode returns for one user type, is not, so that search
				// does not count as a people search.
				case ProviderSearchNode.Specialist:
					return true;
				default:
					return false;
			}
		}
		/// <summary>
		/// Classifies a node as a facility search using its own case list. Unlike IsPeopleSearch it
		/// is not an extension method, so it is called as
		/// ProviderSearchUtilities.IsPlacesSearch(node).
		/// </summary>
		public static bool IsPlacesSearch(ProviderSearchNode SearchType)
		{
			switch (SearchType)
			{
				case ProviderSearchNode.Places:
				case ProviderSearchNode.Places_Clinics:
				case ProviderSearchNode.Places_Specialty_Centers:
				case ProviderSearchNode.EmergencyRoom:
				// Pharmacy counts as a places search here, but IsMedicalSearch excludes it by
				// name.
				case ProviderSearchNode.Pharmacy:
				case ProviderSearchNode.Hospital:
				case ProviderSearchNode.Day_Care_and_Assisted_Living:
				case ProviderSearchNode.Blood_Banking:
				case ProviderSearchNode.Birthing_Center:
				case ProviderSearchNode.Diabetes_Education_Center:
				case ProviderSearchNode.Urgent_Care_Clinic:
				case ProviderSearchNode.Convenience_Clinic:
				case ProviderSearchNode.Community_Clinics:
				case ProviderSearchNode.Laboratory_Facilities:
				case ProviderSearchNode.Home_Health_Care:
				case ProviderSearchNode.Diagnostic_or_Treatment_Center:
				case ProviderSearchNode.Rehabilitation_Centers:
				case ProviderSearchNode.Specialty_Medicine:
				case ProviderSearchNode.Surgical_Center:
				case ProviderSearchNode.Urgent_Care_Centers_and_Clinics:
				case ProviderSearchNode.Medical_Supplies_and_Equipment:
				case ProviderSearchNode.Dialysis_Center:
				case ProviderSearchNode.Hospice:
				case ProviderSearchNode.Medical_Imaging_Centers:
				// The CNS facility nodes and the dental and vision facility nodes are places
				// searches. IsCAndSSearch, IsDentalSearch and IsVisionSearch pick them out again
				// by name.
				case ProviderSearchNode.CNS_Facilities:
				case ProviderSearchNode.CNS_HCBS:
				case ProviderSearchNode.Behavioral_Facilities:
				case ProviderSearchNode.Medical_Facilities:
				case ProviderSearchNode.IDD_Facilities:
				case ProviderSearchNode.IDV_Facilities:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// True only for the two IDV nodes, the facility node and the practitioner node.
		/// </summary>
		public static bool IsVisionSearch(this ProviderSearchNode SearchType)
		{
			return SearchType == ProviderSearchNode.IDV_Facilities

			       || SearchType == ProviderSearchNode.IDV_Providers;
		}

		/// <summary>
		/// True only for the two IDD nodes. GetSearchNodeFromFeatureCode only ever produces
		/// IDD_Providers.
		/// </summary>
		public static bool IsDentalSearch(this ProviderSearchNode SearchType)
		{
			return SearchType == ProviderSearchNode.IDD_Facilities

			       || SearchType == ProviderSearchNode.IDD_Providers;
		}

		/// <summary>
		/// A medical search is a people search, a places search or QuickCare, minus dental, vision,
		/// behavioral (IsIxmeliaSearch) and Pharmacy. Traced examples: Hospital is a places search
		/// with no exclusion, so true. Pharmacy is a places search but is excluded by name, so
		/// false. IDV_Providers is a people search but IsVisionSearch excludes it, so false.
		/// Behavioral_Facilities is excluded by IsIxmeliaSearch, so false. People is in neither
		/// list, so false.
		/// </summary>
		public static bool IsMedicalSearch(ProviderSearchNode SearchType)
		{
			return (IsPeopleSearch(SearchType) || IsPlacesSearch(SearchType) || SearchType == ProviderSearchNode.QuickCare) && !IsDentalSearch(SearchType) && !IsVisionSearch(SearchType) && !IsIxmeliaSearch(SearchType) && (SearchType != ProviderSearchNode.Pharmacy);
		}

		/// <summary>
		/// Gives the menu depth (1 to 3) of a feature code, using a second exact, case-sensitive
		/// switch that is separate from GetSearchNodeFromFeatureCode. Any code not listed,
		/// including null, keeps the default 0. Any change to feature codes has to be made in both
		/// switches.
		/// </summary>
		public static int GetLevelFromFeatureCode(string featureCode)
		{
			var returnValue = 0;
			switch (featureCode)
			{
				case "QUICK_CARE":
					returnValue = 1;
					break;

				case "PLACES_CLINICS":
					returnValue = 2;
					break;

				case "PLACES_CLINICS_CONVENIENCE_CLINIC":
					returnValue = 3;
					break;
				case "PLACES_CLINICS_URGENT_CARE_CLINIC":
					returnValue = 3;
					break;
				// The depth does not always follow the number of underscore-separated parts. The
				// singular hospital code is level 1 while the plural one is level 2, and the
				// primary-care obstetrician and pediatrician codes are level 1 while their
				// siblings are level 3.
				case "PLACES_HOSPITAL":
					returnValue = 1;
					break;
				case "PLACES_HOSPITALS":
					returnValue = 2;
					break;
				case "PLACES_SPECIALITY_CENTERS":
					returnValue = 2;
					break;
				case "PLACES_BEHAVIORAL":
					returnValue = 1;
					break;
				case "PLACES_PHARMACY":
					returnValue = 1;
					break;
				case "PLACES_OTHERPLACES":
					returnValue = 1;
					break;
				// This dental code and PEOPLE_DENTAL_SEARCH are level 2 here, and
				// GetSearchNodeFromFeatureCode maps both to IDD_Providers.
				case "PLACES_DENTAL_SEARCH":
					returnValue = 2;
					break;
				case "PLACES_LABSANDIMAGING":
					returnValue = 2;
					break;
                case "PLACES_SPECIALITY_CENTERS_MEDICALIMAGINGCENTERS":
                    returnValue = 3;
                    break;
                case "PLACES_LABSANDIMAGING_LABORATORYFACILITIES":
                    returnValue = 1;
                    break;
                case "PLACES_MEDICAL_SUPPLIERS":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_BIRTHING":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_BLOODBANKING":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_COMMUNITYCLINICS":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_DAYCAREANDASSISTEDLIVING":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_DIAGNOSTICORTREATMENTCENTER":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_DIALYSISCENTER":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_DIABETESEDUCATIONCENTER":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_HOMEHEALTHCARE":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_HOSPICE":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_LABORATORYFACILITIES":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_MEDICALSUPPLIESANDEQUIPMENT":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_REHABILITATIONCENTERS":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_SPECIALTYMEDICINE":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_SURGICALCENTER":
					returnValue = 3;
					break;
				case "PLACES_SPECIALITY_CENTERS_URGENTCARECENTERSANDCLINICS":
					returnValue = 3;
					break;
				case "PEOPLE":
					returnValue = 1;
					break;
				case "PEOPLE_PRIMARY_CARE":
					returnValue = 2;
					break;
				case "PEOPLE_PRIMARY_CARE_PCP":
					returnValue = 3;
					break;
				case "PEOPLE_PRIMARY_CARE_FAMILYDOCTOR":
					returnValue = 3;
					break;
				// The specialist code is level 1, unlike the other PEOPLE_PRIMARY_CARE_ codes
				// around it.
				case "PEOPLE_PRIMARY_CARE_SPECIALIST":
					returnValue = 1;
					break;
				case "PEOPLE_PRIMARY_CARE_INTERNIST":
					returnValue = 3;
					break;
				case "PEOPLE_PRIMARY_CARE_OBGYN":
					returnValue = 3;
					break;
				case "PEOPLE_PRIMARY_CARE_OBSTETRICIAN":
					returnValue = 1;
					break;
				case "PEOPLE_PRIMARY_CARE_PEDIATRICIAN":
					returnValue = 1;
					break;
				case "PEOPLE_PRIMARY_CARE_OTHERPHYSICIANS":
					returnValue = 3;
					break;
				case "PEOPLE_SPECIALTY_CARE_COUNSELOR":
					returnValue = 1;
					break;
				case "PEOPLE_DENTIST":
					returnValue = 1;
					break;
				case "PEOPLE_DENTAL_SEARCH":
					returnValue = 2;
					break;

				case "SPECIALTY_CARE":
					returnValue = 2;
					break;
				case "SPECIALTY_CARE_ACUPUNCTURE":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_ALLERGISTIMMUNOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_ANATOMICCLINICALPATHOLOGIST":
					returnValue = 1;
					break;
				case "SPECIALTY_CARE_AUDIOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_CARDIOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_CHIROPRACTOR":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_CLINICALGENETICIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_CRITICALURGENTCARE":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_DERMATOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_ENDOCRINOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_GASTROENTEROLOGIST":
					returnValue = 3;
					break;
				case "PEOPLE_PRIMARY_CARE_GENERALIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_GERIATRICIAN":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_GYNECOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_HEMATOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_HOSPITALIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_INFECTIOUSDISEASEDOCTOR":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_MASSAGETHERAPIST":
					returnValue = 3;
					break;
				// Medical imaging under specialty care is level 1, while the specialty-centers
				// imaging code is level 3, although both map to Medical_Imaging_Centers.
				case "SPECIALTY_CARE_MEDICALIMAGINGCENTERS":
					returnValue = 1;
					break;
				case "SPECIALTY_CARE_NEONATOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_NEPHROLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_NEUROLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_NEUROSURGEON":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_NuclearMedicineDoctor":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_NUTRITIONIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_OBSTETRICIAN":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_OCCUPATIONALMEDICINEDOCTOR":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_ONCOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_OPHTHALMOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_OPTOMETRIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_ORALMAXILLOFACIALSURGEON":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_ORTHOPEDICSURGEON":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_ORTHOPEDIST":
					returnValue = 1;
					break;
				case "SPECIALTY_CARE_OTOLARYNGOLOGISTENT":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_OTHER_SPECIALTIES":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_Pathologist":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_Pediatrician":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_PEDIATRICSPECIALIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_PHYSICALTHERAPIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_PLASTICSURGEON":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_PODIATRIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_Pulmonologist":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_RADIOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_Rheumatologist":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_SLEEPSPECIALIST":
				case "SPECIALTY_CARE_SLEEPSTUDY":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_SPEECHPATHOLOGIST":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_SPORTSMEDICINEPHYSICIAN":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_SURGEON":
					returnValue = 3;
					break;
				case "SPECIALTY_CARE_UROLOGIST":
					returnValue = 3;
					break;
				case "INTERNATIONAL_SEARCH":
					returnValue = 1;
					break;
				case "UNITED_STATES_SEARCH":
					returnValue = 1;
					break;
                case "PROVIDERS":
                    returnValue = 1;
                    break;
                case "PEOPLE_PRIMARY_CARE_PROVIDER":
                    returnValue = 1;
                    break;
                case "FACILITIES":
                    returnValue = 1;
                    break;
				case "PLACES":
                    returnValue = 1;
					break;
                case "HCBS":
                    returnValue = 1;
                    break;
				// These three link codes have a level of 1 but no case in
				// GetSearchNodeFromFeatureCode, so their node is InvalidSearch.
				case "SEARCH_PEOPLE_LINK":
				case "SEARCH_PLACES_LINK":
				case "SEARCH_MENTAL_LINK":
					returnValue = 1;
					break;
			}

			return returnValue;
		}

		/// <summary>
		/// Collects the distinct specialty names found on the first location of each provider,
		/// keeping them in the order they are first met. Providers with no locations, or whose
		/// first location has a null or empty specialties list, add nothing. Duplicates are removed
		/// with List.Contains, an ordinal, case-sensitive comparison, so "Orthodontics" and
		/// "orthodontics" both survive. A null specialty name is added once.
		/// </summary>
		public static List<string> GetDentalSpecialtyFilterOptions(IEnumerable<ProviderSearch> providers)
		{
			var specialtyFilterOptions = new List<string>();

			foreach (var providerSearch in providers)
			{
				List<ProviderSpecialty> specialties = new List<ProviderSpecialty>();

				// The ?. checks mean a null locations list, an empty list or a null first entry
				// all skip the provider instead of throwing.
				if (providerSearch.locations?.Count > 0 && providerSearch.locations[0]?.specialties != null)
				{
					if (providerSearch.locations[0]?.specialties?.Count > 0)
					{
						foreach (var specialty in providerSearch.locations[0]?.specialties)
						{
							// Linear check against the list built so far. Each provider is scanned
							// against every name already collected, so the cost grows with the
							// number of distinct names.
							if (specialtyFilterOptions.Contains(specialty.specialty) == false)
							{
								specialtyFilterOptions.Add(specialty.specialty);
							}
						}
					}
				}
			}

			return specialtyFilterOptions;
		}

		/// <summary>
		/// Derives the display type from the tier1Status of the provider's first location. Three
		/// fixed status strings give UnetTiered, two give Tier0 and one gives NotUnetTiered. The
		/// comparisons are exact and case-sensitive. A null provider, no locations, or an empty or
		/// unrecognised status all fall through to PremiumDesignationDisplayType.Null.
		/// </summary>
		public static PremiumDesignationDisplayType getPremiumDesignationDisplayType(ProviderSearch provider)
		{
			// The guards run left to right, so provider.locations[0] is read only after a non-null
			// provider with at least one location is confirmed. A null first entry in the list is
			// not guarded against here.
			if ((provider != null) && (provider.locations?.Count > 0) && (string.IsNullOrEmpty(provider.locations[0].tier1Status) == false))
			{
				if (
						(provider.locations[0].tier1Status == "ACO High Value Tier 1") ||
						(provider.locations[0].tier1Status == "General High Value Tier") ||
						(provider.locations[0].tier1Status == "UHPD Tier 1")
					)
				{
					return PremiumDesignationDisplayType.UnetTiered;
				}

				else if ((provider.locations[0].tier1Status == "Tier0") || (provider.locations[0].tier1Status == "INN"))
				{
					return PremiumDesignationDisplayType.Tier0;
				}

				else if (provider.locations[0].tier1Status == "Not Unet Tiered")
				{
					return PremiumDesignationDisplayType.NotUnetTiered;
				}
			}

			return PremiumDesignationDisplayType.Null;
		}

		/// <summary>
		/// Looks up the premium designation for a quality code plus an efficiency code. It rebuilds
		/// a fixed table of 14 designations on every call, each stamped with the same display type
		/// from getPremiumDesignationDisplayType. It then returns the entry whose combination key
		/// equals the two codes joined together. If no entry matches, it returns null, so callers
		/// must handle a null result.
		/// </summary>
		public static PremiumDesignation getPremiumDesignationByCode(string qualityCode, string efficientCode, ProviderSearch provider)
		{
			List<PremiumDesignation> designations = new List<PremiumDesignation>();

			var UnetPremialCareText = "Premium Care Physician";
			var QualityCareText = "Quality Care Physician";
			var NotEvaluatedText = "Not Evaluated For Premium Care";
			var DoesNotMeetCriteriaText = "Does Not Meet Premium Quality Criteria";

			// Computed once and passed to every entry, so all 14 designations share the provider's
			// display type and differ only in code, texts and hearts.
			var displayType = getPremiumDesignationDisplayType(provider);

			// Each entry carries a combination key, a title and short text (both set to the same
			// label here), a long description and a two-element heart list. Several keys share
			// texts and hearts: four keys get the quality-care label with one blue and one grey
			// heart.
			designations.Add(new PremiumDesignation("Q03E03", UnetPremialCareText, UnetPremialCareText, "The physician meets the SynoTec Premium program quality and cost-efficient care criteria.", new List<HeartsDisplayType> { HeartsDisplayType.Blue, HeartsDisplayType.Blue }, displayType));
			designations.Add(new PremiumDesignation("Q03E02", QualityCareText, QualityCareText, "The physician meets the SynoTec Premium program quality care criteria and does not have enough claims data to be evaluated for cost-efficient care.", new List<HeartsDisplayType> { HeartsDisplayType.Blue, HeartsDisplayType.Grey }, displayType));
			designations.Add(new PremiumDesignation("Q02E03", NotEvaluatedText, NotEvaluatedText, "The physician’s specialty is not evaluated in the SynoTec Premium program or the physician‘s  program's evaluation is in process.", new List<HeartsDisplayType> { HeartsDisplayType.OutBlue, HeartsDisplayType.OutBlue }, displayType));
			designations.Add(new PremiumDesignation("Q02E02", QualityCareText, QualityCareText, "The physician meets the SynoTec Premium program quality care criteria  and does not meet the program's cost-efficient care criteria.", new List<HeartsDisplayType> { HeartsDisplayType.Blue, HeartsDisplayType.Grey }, displayType));
			designations.Add(new PremiumDesignation("Q01E03", NotEvaluatedText, NotEvaluatedText, "The physician does not have enough claims data to be evaluated for SynoTec Premium program quality, so the physician is not eligible for the Premium Care Physician designation.", new List<HeartsDisplayType> { HeartsDisplayType.OutBlue, HeartsDisplayType.OutBlue }, displayType));
			designations.Add(new PremiumDesignation("Q03E94", QualityCareText, QualityCareText, "The physician meets the SynoTec Premium program quality care criteria  and is not evaluated for cost-efficient care.", new List<HeartsDisplayType> { HeartsDisplayType.Blue, HeartsDisplayType.Grey }, displayType));
			designations.Add(new PremiumDesignation("Q02E97", QualityCareText, QualityCareText, "The physician meets the SynoTec Premium program quality care criteria and does not have enough claims data to be evaluated for cost-efficient care.", new List<HeartsDisplayType> { HeartsDisplayType.Blue, HeartsDisplayType.Grey }, displayType));
			designations.Add(new PremiumDesignation("Q02E01", QualityCareText, QualityCareText, "The physician meets the SynoTec Premium program quality care criteria  and does not meet the program's cost-efficient care criteria.", new List<HeartsDisplayType> { HeartsDisplayType.Blue, HeartsDisplayType.Grey }, displayType));
			designations.Add(new PremiumDesignation("Q94E94", NotEvaluatedText, NotEvaluatedText, "The physician’s specialty is not evaluated in the SynoTec Premium program or the physician‘s  program's evaluation is in process.", new List<HeartsDisplayType> { HeartsDisplayType.OutBlue, HeartsDisplayType.OutBlue }, displayType));
			designations.Add(new PremiumDesignation("Q97E97", NotEvaluatedText, NotEvaluatedText, "The physician does not have enough claims data to be evaluated for SynoTec Premium program quality, so the physician is not eligible for the Premium Care Physician designation.", new List<HeartsDisplayType> { HeartsDisplayType.OutBlue, HeartsDisplayType.OutBlue }, displayType));
			designations.Add(new PremiumDesignation("Q97E99", NotEvaluatedText, NotEvaluatedText, "The physician does not have enough claims data to be evaluated for SynoTec Premium program quality, so the physician is not eligible for the Premium Care Physician designation.", new List<HeartsDisplayType> { HeartsDisplayType.OutBlue, HeartsDisplayType.OutBlue }, displayType));
			designations.Add(new PremiumDesignation("Q99E99", DoesNotMeetCriteriaText, DoesNotMeetCriteriaText, "The physician does not meet the SynoTec Premium program quality criteria so the physician is not eligible for a Premium designation.", new List<HeartsDisplayType> { HeartsDisplayType.Grey, HeartsDisplayType.Grey }, displayType));
			designations.Add(new PremiumDesignation("Q98E98", NotEvaluatedText, NotEvaluatedText, "The physician requests that his/her SynoTec Premium program quality and cost designation not be displayed.", new List<HeartsDisplayType> { HeartsDisplayType.OutBlue, HeartsDisplayType.OutBlue }, displayType));
			designations.Add(new PremiumDesignation("Q90E90", NotEvaluatedText, NotEvaluatedText, "The physicians SynoTec Premium program designation is under review.", new List<HeartsDisplayType> { HeartsDisplayType.OutBlue, HeartsDisplayType.OutBlue }, displayType));

			// Plain string concatenation, which treats null as empty. For example "Q02" and "E02"
			// give "Q02E02", which matches the fourth entry. "Q02" with a null efficiency code
			// gives "Q02", which matches nothing.
			var desNameCode = qualityCode + efficientCode;
			foreach (var designation in designations)
			{
				// The == comparison is ordinal and case-sensitive, so "q02" + "e02" finds nothing
				// here even though GetTierOneMessage would accept that lowercase pair. Every key
				// in the table is distinct, so at most one entry can match.
				if (designation.qCeCCombination == desNameCode)
				{
					return designation;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the localized tier-1 popup text when the two codes form one of five allowed
		/// pairs, and an empty string otherwise. Both codes must be non-empty. The pairs are
		/// checked through CompareCodes, which ignores case, so "Q03"/"E02" and "q03"/"e02" both
		/// qualify. "Q99"/"E99" does not, and yields string.Empty.
		/// </summary>
		public static string GetTierOneMessage(string qualityCode,string efficiencyCode)
		{
			if(!string.IsNullOrEmpty(qualityCode) && !string.IsNullOrEmpty(efficiencyCode))
			{
				if (CompareCodes(qualityCode,"q03",efficiencyCode,"e03") || CompareCodes(qualityCode, "q01", efficiencyCode, "e03") || CompareCodes(qualityCode, "q02", efficiencyCode, "e03") || CompareCodes(qualityCode, "q02", efficiencyCode, "e02") || CompareCodes(qualityCode, "q03", efficiencyCode, "e02"))
				{
					return Localization.SharedLocalization.GetString("ProviderSearch_Tier1PopupMessage");
				}
			}
			// An empty string, not null, is returned for a null, empty or unmatched code, so
			// callers can test with string.IsNullOrEmpty.
			return string.Empty;
		}

		/// <summary>
		/// True only when both pairs are equal under ordinal, case-insensitive comparison.
		/// String.Compare treats two nulls as equal and a null as less than any string, so a null
		/// code fails against a literal without throwing.
		/// </summary>
		private static bool CompareCodes(string qCode1,string qCode2, string eCode1,string eCode2)
		{
			return (String.Compare(qCode1, qCode2, StringComparison.OrdinalIgnoreCase) == 0 && String.Compare(eCode1, eCode2, StringComparison.OrdinalIgnoreCase) == 0);
		}

		/// <summary>
		/// True for Behavioral_Practitioners and Behavioral_Facilities only. IsMedicalSearch uses
		/// this to drop both behavioral nodes from the medical category.
		/// </summary>
		public static bool IsIxmeliaSearch(this ProviderSearchNode SearchType)
		{
			var IsBehavioralPractitioner = SearchType == ProviderSearchNode.Behavioral_Practitioners;
			var IsMentalPractitioner = SearchType == ProviderSearchNode.Behavioral_Facilities;
			return IsBehavioralPractitioner || IsMentalPractitioner;
		}

		/// <summary>
		/// True for the four CNS nodes. CNS_Facilities can also be reached from the "PLACES" code
		/// when the shared configuration flags the user.
		/// </summary>
		public static bool IsCAndSSearch(ProviderSearchNode SearchType)
		{
			return SearchType == ProviderSearchNode.CNS_Facilities || SearchType == ProviderSearchNode.CNS_Providers
			       || SearchType == ProviderSearchNode.CNS_Providers_PCP || SearchType == ProviderSearchNode.CNS_HCBS;
		}

		/// <summary>
		/// Projects each type to its description, keeping order, duplicates and null descriptions.
		/// A null list throws when enumerated.
		/// </summary>
		public static List<string> getTypeDescriptions(List<GlobalProviderType> typeList)
		{
			var returnList = new List<string>();

			foreach (var type in typeList)
			{
				returnList.Add(type.description);
			}

			return returnList;
		}

		/// <summary>
		/// Builds filter options from the distinct specialty names on each provider's first
		/// location and wraps each name in a ProviderVisionSpecialtyOption. A null input returns an
		/// empty list, but null elements inside the sequence are not skipped. Duplicates are
		/// removed by the HashSet's default ordinal, case-sensitive string equality.
		/// </summary>
		public static List<BaseProviderFilterOption> GetUniqueSpecialtiesListFromProviderSearchResults(this IEnumerable<ProviderSearch> providersSearchResults)
		{
            List<BaseProviderFilterOption> uniqueSpecialtyListOptions = new List<BaseProviderFilterOption>();
            HashSet<string> uniqueSpecialtyList = new HashSet<string>();

            // Guard returns the empty options list, so callers always get a list back, never null.
            if (providersSearchResults == null)
			{
					return uniqueSpecialtyListOptions;
			}

			foreach (var providerSearch in providersSearchResults)
			{
				List<ProviderSpecialty> specialties = new List<ProviderSpecialty>();

				List<string> additiionalSpecialties = new List<string>();

				// Same first-location rule as GetDentalSpecialtyFilterOptions: a missing, empty or
				// null first location, or a null or empty specialties list, contributes nothing.
				if (providerSearch.locations?.Count > 0 && providerSearch.locations[0]?.specialties != null)
				{
					if (providerSearch.locations[0]?.specialties?.Count > 0)
					{
						foreach (var specialty in providerSearch.locations[0]?.specialties)
						{
                            // HashSet.Add ignores a name that is already present, so each
                            // specialty appears once however many providers list it.
                            uniqueSpecialtyList.Add(specialty.specialty);
						}
					}
				}
			}

            // Options are created in the HashSet's enumeration order, which the HashSet type does
            // not promise to be the order of first appearance. Sort the result if the display
            // order matters.
            foreach (var specialty in uniqueSpecialtyList)
            {
                var newQuery = new ProviderVisionSpecialtyOption(specialty);

                uniqueSpecialtyListOptions.Add(newQuery);
            }

			return uniqueSpecialtyListOptions;
		}

		/// <summary>
		/// Same projection as getTypeDescriptions, applied to specialties: it keeps order and
		/// duplicates, and a null list throws.
		/// </summary>
		public static List<string> getSpecialtyDescriptions(List<GlobalProviderSpecialty> specialtyList)
		{
			var returnList = new List<string>();

			foreach (var specialty in specialtyList)
			{
				returnList.Add(specialty.description);
			}

			return returnList;
		}

		/// <summary>
		/// Returns true as soon as any provider's first location has a non-empty
		/// acceptingNewPatients string. It tests only that the field is filled, not its value. An
		/// empty list returns false.
		/// </summary>
		public static bool CheckIfProvidersHaveAcceptingNewPatients(this List<ProviderSearch> providers)
		{
			foreach (var provider in providers)
			{
				// The location count is checked before index 0 is read, so providers with a null
				// or empty locations list are skipped.
				if ((provider.locations?.Count > 0) && (!string.IsNullOrEmpty(provider.locations[0].acceptingNewPatients)))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// True when any provider's first location has a non-empty handicapAccessible value. The ?.
		/// on addressInfo makes a missing address count as absent instead of throwing.
		/// </summary>
		public static bool CheckIfProvidersHaveHandicapAccessible(this List<ProviderSearch> providers)
		{
			foreach (var provider in providers)
			{
				if ((provider.locations?.Count > 0) && (!string.IsNullOrEmpty(provider.locations[0].addressInfo?.handicapAccessible)))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// True when any provider's first location has at least one hoursOfOperation entry. No
		/// day-of-week test is made, so an entry for any weekday is enough.
		/// </summary>
		public static bool CheckIfProvidersHaveWeekendHours(this List<ProviderSearch> providers)
		{
			foreach (var provider in providers)
			{
				if ((provider.locations?.Count > 0) && (provider.locations[0].hoursOfOperation != null) && provider.locations[0].hoursOfOperation.Count > 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// True when any provider has a non-empty gender. The ?. means a provider without
		/// providerInfo counts as having none. An empty list returns false.
		/// </summary>
		public static bool CheckIfProvidersHaveGenderField(this List<ProviderSearch> providers)
		{
			foreach (var provider in providers)
			{
				if (!string.IsNullOrEmpty(provider.providerInfo?.gender))
				{
					return true;
				}
			}

			return false;
		}


		/// <summary>
		/// Produces exactly seven display strings, Sunday first, such as "Monday 9AM - 5:30PM",
		/// from the first location's hours. The provider itself must not be null. A day with no
		/// usable entry becomes "&lt;abbr&gt; Closed". Each hours entry is formatted on its own,
		/// and GetDaysInOrder then sorts the results and fills the gaps.
		/// </summary>
		public static List<string> GetEachDayAndHoursOfOperationsFormatted(ProviderSearch provider)
		{
			List<string> formattedDaysAndHours = new List<string>();

			// With no locations, or no hours on the first location, the list stays empty and
			// GetDaysInOrder turns it into seven Closed lines.
			if (provider.locations?.Count > 0)
			{
				if (provider.locations[0]?.hoursOfOperation?.Count > 0)
				{
					foreach (var hours in provider.locations[0].hoursOfOperation)
					{
						// Each entry is formatted inside its own try, so one bad time or day
						// string drops only that entry. GetDaysInOrder then reports that day as
						// Closed, and the other days still format.
						try
						{
							// "htt" gives the hour without leading zero plus the AM/PM designator,
							// for example 9:00 becomes "9AM". "h:mmtt" keeps the minutes, for
							// example 13:30 becomes "1:30PM". The designator text comes from the
							// current culture.
							var AMPMFormat = "htt";
							var AMPMFormatWithMinutes = "h:mmtt";
							// Convert.ToDateTime(string) parses with the current culture and
							// throws FormatException on text it cannot read, which the catch
							// absorbs. A null string converts to DateTime.MinValue, which formats
							// as midnight.
							var fromHoursDate = Convert.ToDateTime(hours.fromHour);
							var toHoursDate = Convert.ToDateTime(hours.toHour);
							var fromHoursOfTheDay = "";
							var tohoursOfTheDay = "";

							// Whole hours drop the minutes. For example 17:00 gives "mm" = "00"
							// and the shorter "5PM" format, while 17:15 keeps "5:15PM".
							if (fromHoursDate.ToString("mm") == "00")
							{
								fromHoursOfTheDay = fromHoursDate.ToString(AMPMFormat);
							}
							else
							{
								fromHoursOfTheDay = fromHoursDate.ToString(AMPMFormatWithMinutes);
							}

							if (toHoursDate.ToString("mm") == "00")
							{
								tohoursOfTheDay = toHoursDate.ToString(AMPMFormat);
							}
							else
							{
								tohoursOfTheDay = toHoursDate.ToString(AMPMFormatWithMinutes);
							}

							// The day is lowercased and then only its first character is
							// uppercased, so "MONDAY" and "monday" both become "Monday". An empty
							// day string makes Substring throw, and the catch then skips the
							// entry.
							var dayOfTheWeek = hours.dayOfWeek.ToLower();

							dayOfTheWeek = dayOfTheWeek.Substring(0, 1).ToUpper() + dayOfTheWeek.Substring(1);

							// The full day name is kept in the string. GetDaysInOrder later finds
							// it by searching for the three-letter abbreviation inside this text.
							formattedDaysAndHours.Add($"{dayOfTheWeek} {fromHoursOfTheDay} - {tohoursOfTheDay}");
						}
						catch (Exception e)
						{
						}
					}
				}
			}

			// Ordering and Closed padding happen in GetDaysInOrder, so the output always has seven
			// lines even when formatting failed for every entry.
			return GetDaysInOrder(formattedDaysAndHours);
		}

		/// <summary>
		/// Returns one line per weekday, Sunday to Saturday. For each abbreviation it takes the
		/// first formatted entry whose lowercase text contains that abbreviation, and writes
		/// "&lt;abbr&gt; Closed" when none does. For example, entries ["Tuesday 9AM - 5PM", "Monday
		/// 8AM - 4PM"] give "Sun Closed", then "Monday 8AM - 4PM", then "Tuesday 9AM - 5PM", then
		/// Closed for Wed to Sat.
		/// </summary>
		private static List<string> GetDaysInOrder(List<string> formattedDaysAndHours, string[] daysOfWeekArray = null)
		{
			List<string> daysInOrder = new List<string>();

			var defaultArray = new string[]
			{
				"Sun",
				"Mon",
				"Tue",
				"Wed",
				"Thu",
				"Fri",
				"Sat"
			};

			daysOfWeekArray = daysOfWeekArray == null ? defaultArray : daysOfWeekArray;

			foreach (var day in defaultArray)
			{
				bool foundDay = false;

				foreach (var dayToSearch in formattedDaysAndHours)
				{
					// Case-insensitive substring match on the whole entry: "mon" is found in
					// "monday 8am - 4pm". If two entries contain the same abbreviation, only the
					// first is kept because of the break, and later duplicates are dropped.
					if (dayToSearch.ToLower().Contains(day.ToLower()))
					{
						daysInOrder.Add(dayToSearch);
						foundDay = true;
						break;
					}
				}

				// The placeholder uses the abbreviation, not the full day name, so Closed lines
				// read "Wed Closed" while open days read "Wednesday ...".
				if (foundDay == false)
				{
					daysInOrder.Add($"{day} Closed");
				}
			}

			return daysInOrder;
		}

		/// <summary>
		/// Multiplies by the fixed factor 1.60934, so 10 miles gives 16.0934 kilometres. No
		/// rounding or range check is applied, and negative input gives a negative result.
		/// </summary>
		public static double ConvertMilesToKilometers(double miles)
		{
			return miles * 1.60934;
		}

		/// <summary>
		/// Deep-copies an object by serialising it to JSON with Json.NET and reading it back into a
		/// new instance. Only members that Json.NET serialises are carried over, so ignored or
		/// non-public state is lost. A null source returns default(T) without serialising.
		/// </summary>
		public static T CloneJson<T>(this T source)
		{
			// ReferenceEquals avoids any user-defined == operator. For a value type T the argument
			// is boxed and is never null, so the copy always goes ahead.
			if (ReferenceEquals(source, null)) return default(T);
			// TypeNameHandling.All writes the runtime type of each object into the JSON, so a
			// property declared as a base type comes back as the same derived type instead of the
			// declared one.
			var serializerSettings = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.All
			};
			// Reading must also use TypeNameHandling.All to honour the type entries written above.
			// ObjectCreationHandling.Replace makes lists that a constructor already fills get
			// replaced by the serialised ones instead of having the copied items appended to them.
			var deserializerSettings = new JsonSerializerSettings
			{
				ObjectCreationHandling = ObjectCreationHandling.Replace,
				TypeNameHandling = TypeNameHandling.All
			};

			// The JSON string exists only in memory for the round trip. Every call serialises the
			// whole object graph, so cost grows with its size.
			return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source, serializerSettings), deserializerSettings);
		}

		/// <summary>
		/// Returns the analytics signature string for a node through an if/else chain in which the
		/// first matching test wins. Nodes with no branch, such as Places, Places_Other,
		/// Pediatrics, Counselor or InvalidSearch, return an empty string, so callers must be ready
		/// for an empty signature.
		/// </summary>
		public static string GetFeatureAnalyticsSignature(ProviderSearchNode searchType)
		{
			var analyticsSignature = "";

			// The order of these tests matters only where a node is tested twice. People,
			// Medical_Supplies_and_Equipment and Orthopedic_Surgeon each appear twice, and only
			// their first branch can ever run.
			if (searchType == ProviderSearchNode.Hospital)
			{
				analyticsSignature = "dordedex:health4me:search:places:hospitals";
			}
			else if (searchType == ProviderSearchNode.People)
			{
				analyticsSignature = "dordedex:health4me:search:people";
			}
			else if (searchType == ProviderSearchNode.Places_Clinics)
			{
				analyticsSignature = "dordedex:health4me:search:places:clinics";
			}
			else if (searchType == ProviderSearchNode.Places_Specialty_Centers)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers";
			}
			else if (searchType == ProviderSearchNode.Pharmacy)
			{
				analyticsSignature = "dordedex:health4me:search:places:pharmacy search";
			}
			else if (searchType == ProviderSearchNode.Medical_Supplies_and_Equipment)
			{
				analyticsSignature = "dordedex:health4me:search:places:medical suppliers";
			}
			else if (searchType == ProviderSearchNode.Convenience_Clinic)
			{
				analyticsSignature = "dordedex:health4me:search:places:clinics:convenience";
			}
			else if (searchType == ProviderSearchNode.Urgent_Care_Clinic)
			{
				analyticsSignature = "dordedex:health4me:search:places:clinics:urgent care";
			}
			else if (searchType == ProviderSearchNode.People)
			{
				analyticsSignature = "dordedex:health4me:search:people";
			}
			else if (searchType == ProviderSearchNode.Specialist)
			{
				analyticsSignature = "dordedex:health4me:search:people:speciality";
			}
			else if (searchType == ProviderSearchNode.Behavioral_Practitioners)
			{
				analyticsSignature = "dordedex:health4me:search:people:behavioral";
			}
			else if (searchType == ProviderSearchNode.Virtual_Visits)
			{
				analyticsSignature = "dordedex:health4me:search:virtual visits";
			}
			else if (searchType == ProviderSearchNode.Primary_Care_Physicians)
			{
				analyticsSignature = "dordedex:health4me:search:people:primary care:pcp";
			}
			else if (searchType == ProviderSearchNode.Family_Practice)
			{
				analyticsSignature = "dordedex:health4me:search:people:primary care:family doctor";
			}
			else if (searchType == ProviderSearchNode.Generalist)
			{
				analyticsSignature = "dordedex:health4me:search:people:primary care:generalists";
			}
			else if (searchType == ProviderSearchNode.Internist)
			{
				analyticsSignature = "dordedex:health4me:search:people:primary care:internist";
			}
			else if (searchType == ProviderSearchNode.QuickCare)
			{
				analyticsSignature = "dordedex:health4me:search:quick care";
			}
			else if (searchType == ProviderSearchNode.Birthing_Center)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers:birthing specialty center";
			}
			else if (searchType == ProviderSearchNode.Blood_Banking)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers:blood specialty center";
			}
			else if (searchType == ProviderSearchNode.Community_Clinics)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: community specialty center";
			}
			else if (searchType == ProviderSearchNode.Day_Care_and_Assisted_Living)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers:daycare specialty center";
			}
			else if (searchType == ProviderSearchNode.Diabetes_Education_Center)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers:diabetes specialty center";
			}
			else if (searchType == ProviderSearchNode.Diagnostic_or_Treatment_Center)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers:diagnostic specialty center";
			}
			else if (searchType == ProviderSearchNode.Dialysis_Center)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: dialysis specialty center";
			}
			else if (searchType == ProviderSearchNode.Home_Health_Care)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: home health specialty center";
			}
			else if (searchType == ProviderSearchNode.Hospice)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: hospice specialty center";
			}
			else if (searchType == ProviderSearchNode.Laboratory_Facilities)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: lab specialty center";
			}
			else if (searchType == ProviderSearchNode.Medical_Imaging_Centers)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: medical imaging specialty center";
			}
			else if (searchType == ProviderSearchNode.Medical_Supplies_and_Equipment)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: medical supplies and equipment specialty center";
			}
			else if (searchType == ProviderSearchNode.Rehabilitation_Centers)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: rehabilitation specialty center";
			}
			else if (searchType == ProviderSearchNode.Specialty_Medicine)
			{
				// Specialty_Medicine reuses the general specialty-centers signature, the same
				// string Places_Specialty_Centers gets above, so the two searches cannot be told
				// apart in analytics.
				analyticsSignature = "dordedex:health4me:search:places:speciality centers";
			}
			else if (searchType == ProviderSearchNode.Surgical_Center)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: surgical specialty center";
			}
			else if (searchType == ProviderSearchNode.Urgent_Care_Centers_and_Clinics)
			{
				analyticsSignature = "dordedex:health4me:search:places:speciality centers: urgent care centers and clinic specialty center";
			}

			else if (searchType == ProviderSearchNode.Behavioral_Facilities)
			{
				analyticsSignature = "dordedex:health4me:search:places:mental health and substance abuse";
			}
			else if (searchType == ProviderSearchNode.IDV_Facilities)
			{
				analyticsSignature = "dordedex:health4me:search:places:vision centers";
			}
			else if (searchType == ProviderSearchNode.IDD_Facilities)
			{
				analyticsSignature = "dordedex:health4me:search:places:dental care";
			}
			else if (searchType == ProviderSearchNode.OB_Gyn)
			{
				analyticsSignature = "dordedex:health4me:search:people:primary care:obgyn";
			}
			else if (searchType == ProviderSearchNode.Pediatric_General)
			{
				analyticsSignature = "dordedex:health4me:search:people:primary care:pediatric general";
			}
			else if (searchType == ProviderSearchNode.Other_Specialties)
			{
				analyticsSignature = "dordedex:health4me:search:people:primary care:other physicians";
			}
			else if (searchType == ProviderSearchNode.Acupuncture)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:acupuncture";
			}
			else if (searchType == ProviderSearchNode.Allergist_Immunologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:allergist";
			}
			else if (searchType == ProviderSearchNode.Anatomic_and_Clinical_Pathology)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:anatomic and clinical";
			}
			else if (searchType == ProviderSearchNode.Audiology)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:audiologist";
			}
			else if (searchType == ProviderSearchNode.Cardiologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:cardiologist";
			}
			else if (searchType == ProviderSearchNode.Chiropracter)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:chiropracter";
			}
			else if (searchType == ProviderSearchNode.Clinical_Geneticist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:clinical geneticist";
			}
			else if (searchType == ProviderSearchNode.Critical_Urgent_Care)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:critical urgent care";
			}
			else if (searchType == ProviderSearchNode.Dermatologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:dermatologist";
			}
			else if (searchType == ProviderSearchNode.Endocrinologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:endocrinologist";
			}
			else if (searchType == ProviderSearchNode.Gastroenterology)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:gastroenterology";
			}
			else if (searchType == ProviderSearchNode.Geriatrician)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:geriatrician";
			}
			else if (searchType == ProviderSearchNode.Gynecologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:gynecologist";
			}
			else if (searchType == ProviderSearchNode.Hematologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:hematologist";
			}
			else if (searchType == ProviderSearchNode.Hospitalist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:hospitalist";
			}
			else if (searchType == ProviderSearchNode.Infectious_Disease)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:infectious disease";
			}
			else if (searchType == ProviderSearchNode.Massage_Therapist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:massage therapist";
			}
			else if (searchType == ProviderSearchNode.Neonatologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:neonatologist";
			}
			else if (searchType == ProviderSearchNode.Nephrologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:nephrologist";
			}
			else if (searchType == ProviderSearchNode.Neurologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:neurologist";
			}
			else if (searchType == ProviderSearchNode.Neurosurgeon)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:neurosurgeon";
			}
			else if (searchType == ProviderSearchNode.Nuclear_Medicine_Doctor)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:nuclear medicine doctor";
			}
			else if (searchType == ProviderSearchNode.Nutritionist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:nutritionist";
			}
			else if (searchType == ProviderSearchNode.Obstetrician)
			{
				analyticsSignature = "dordedex:health4me:search:people:primary care:obstetrician";
			}
			else if (searchType == ProviderSearchNode.Occupational_Medicine_Doctor)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:occupational medicine doctor";
			}
			else if (searchType == ProviderSearchNode.Oncologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:oncologist";
			}
			else if (searchType == ProviderSearchNode.Ophthalmologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:ophthalmologist";
			}
			else if (searchType == ProviderSearchNode.Optometrist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:optometrist";
			}
			else if (searchType == ProviderSearchNode.Oral_and_Maxillofacial_Surgeon)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:oral and maxillofacial";
			}
			else if (searchType == ProviderSearchNode.Orthopedic_Surgeon)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:orthopedic surgeon";
			}
			else if (searchType == ProviderSearchNode.Orthopedic_Surgeon)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:orthopedist ";
			}
			else if (searchType == ProviderSearchNode.Otolaryngologist_ENT)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:otolaryngologist";
			}
			else if (searchType == ProviderSearchNode.Pathologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:pathologist specialty";
			}
			else if (searchType == ProviderSearchNode.Pediatric_Specialist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:pediatric specialty";
			}
			else if (searchType == ProviderSearchNode.Physical_Therapist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:physical therapist";
			}
			else if (searchType == ProviderSearchNode.Plastic_Surgeon)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:plastic surgeon";
			}
			else if (searchType == ProviderSearchNode.Podiatrist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:podiatrist";
			}
			else if (searchType == ProviderSearchNode.Pulmonologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:pulmonologist";
			}
			else if (searchType == ProviderSearchNode.Radiologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:radiologist";
			}
			else if (searchType == ProviderSearchNode.Rheumatologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:rheumatologist";
			}
			else if (searchType == ProviderSearchNode.Sleep_Study)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:sleep study";
			}
			else if (searchType == ProviderSearchNode.Speech_Pathologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:speech pathologist";
			}
			else if (searchType == ProviderSearchNode.Sports_Medicine_Physician)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:sports medicine physician";
			}
			else if (searchType == ProviderSearchNode.Surgeon)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:surgeon";
			}
			else if (searchType == ProviderSearchNode.Urologist)
			{
				analyticsSignature = "dordedex:health4me:search:people:specialty care:urologist";
			}
			else if (searchType == ProviderSearchNode.IDV_Providers)
			{
				analyticsSignature = "dordedex:health4me:search:people:vision care";
			}
			else if (searchType == ProviderSearchNode.IDD_Providers)
			{
				analyticsSignature = "dordedex:health4me:search:people:dental care";
			}
            else if (searchType == ProviderSearchNode.CNS_Facilities)
            {
                analyticsSignature = "dordedex:health4me:search:facilities";
            }
            else if (searchType == ProviderSearchNode.CNS_Providers)
            {
                analyticsSignature = "dordedex:health4me:search:providers";
            }
            else if (searchType == ProviderSearchNode.CNS_Providers_PCP)
            {
                analyticsSignature = "dordedex:health4me:search:providers pcp";
            }
            else if (searchType == ProviderSearchNode.CNS_HCBS)
            {
                analyticsSignature = "dordedex:health4me:search:Home and Community Based Services";
            }
			// Returns the empty string set at the start when no branch matched.
			return analyticsSignature;
		}

		/// <summary>
		/// Returns a short page-type label for a node, using the same first-match if/else pattern
		/// as GetFeatureAnalyticsSignature. Unmatched nodes give an empty string. Labels are
		/// grouped coarsely: Hospital and Behavioral_Facilities give "places", and the two clinic
		/// nodes give "clinics". Casing and spelling differ between branches ("speciality Center"
		/// and "specialty Center"), and consumers comparing labels must match each spelling
		/// exactly.
		/// </summary>
		public static string GetAdobeActionPageType(ProviderSearchNode searchType)
		{
			var pageType = "";

			if (searchType == ProviderSearchNode.Hospital)
			{
				pageType = "places";
			}
			else if (searchType == ProviderSearchNode.People)
			{
				pageType = "people";
			}
			else if (searchType == ProviderSearchNode.Places_Clinics)
			{
				pageType = "clinics";
			}
			else if (searchType == ProviderSearchNode.Places_Specialty_Centers)
			{
				pageType = "specialty Centers";
			}
			else if (searchType == ProviderSearchNode.Pharmacy)
			{
				pageType = "pharmacy";
			}
			else if (searchType == ProviderSearchNode.Medical_Supplies_and_Equipment)
			{
				pageType = "medical Suppliers";
			}
			else if (searchType == ProviderSearchNode.Convenience_Clinic)
			{
				// Convenience and urgent care clinics share the "clinics" label with
				// Places_Clinics.
				pageType = "clinics";
			}
			else if (searchType == ProviderSearchNode.Urgent_Care_Clinic)
			{
				pageType = "clinics";
			}
			else if (searchType == ProviderSearchNode.People)
			{
				pageType = "people";
			}
			else if (searchType == ProviderSearchNode.Specialist)
			{
				pageType = "speciality";
			}
			else if (searchType == ProviderSearchNode.Behavioral_Practitioners)
			{
				pageType = "behavioral";
			}
			else if (searchType == ProviderSearchNode.Virtual_Visits)
			{
				pageType = "virtual Visits";
			}
			else if (searchType == ProviderSearchNode.Primary_Care_Physicians)
			{
				pageType = "primary Care";
			}
			else if (searchType == ProviderSearchNode.Family_Practice)
			{
				pageType = "primary Care";
			}
			else if (searchType == ProviderSearchNode.Generalist)
			{
				pageType = "primary Care";
			}
			else if (searchType == ProviderSearchNode.Internist)
			{
				pageType = "primary Care";
			}
			else if (searchType == ProviderSearchNode.QuickCare)
			{
				pageType = "quick Care";
			}
			else if (searchType == ProviderSearchNode.Birthing_Center)
			{
				pageType = "specialty Center";
			}
			else if (searchType == ProviderSearchNode.Blood_Banking)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Community_Clinics)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Day_Care_and_Assisted_Living)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Diabetes_Education_Center)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Diagnostic_or_Treatment_Center)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Dialysis_Center)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Home_Health_Care)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Hospice)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Laboratory_Facilities)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Medical_Imaging_Centers)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Medical_Supplies_and_Equipment)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Rehabilitation_Centers)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Specialty_Medicine)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Surgical_Center)
			{
				pageType = "speciality Center";
			}
			else if (searchType == ProviderSearchNode.Urgent_Care_Centers_and_Clinics)
			{
				pageType = "speciality Center";
			}

			else if (searchType == ProviderSearchNode.Behavioral_Facilities)
			{
				pageType = "places";
			}
			else if (searchType == ProviderSearchNode.OB_Gyn)
			{
				pageType = "primary care";
			}
			else if (searchType == ProviderSearchNode.Pediatric_General)
			{
				pageType = "primary care";
			}
			else if (searchType == ProviderSearchNode.Other_Specialties)
			{
				pageType = "primary care";
			}
			else if (searchType == ProviderSearchNode.Acupuncture)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Allergist_Immunologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Anatomic_and_Clinical_Pathology)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Audiology)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Cardiologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Chiropracter)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Clinical_Geneticist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Critical_Urgent_Care)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Dermatologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Endocrinologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Gastroenterology)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Geriatrician)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Gynecologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Hematologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Hospitalist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Infectious_Disease)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Massage_Therapist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Neonatologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Nephrologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Neurologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Neurosurgeon)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Nuclear_Medicine_Doctor)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Nutritionist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Obstetrician)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Occupational_Medicine_Doctor)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Oncologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Ophthalmologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Optometrist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Oral_and_Maxillofacial_Surgeon)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Orthopedic_Surgeon)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Orthopedic_Surgeon)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Otolaryngologist_ENT)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Pathologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Pediatric_Specialist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Physical_Therapist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Plastic_Surgeon)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Podiatrist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Pulmonologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Radiologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Rheumatologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Sleep_Study)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Speech_Pathologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Sports_Medicine_Physician)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Surgeon)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.Urologist)
			{
				pageType = "specialty care";
			}
			else if (searchType == ProviderSearchNode.IDV_Providers)
			{
				pageType = "vision care";
			}
			else if (searchType == ProviderSearchNode.IDV_Facilities)
			{
				pageType = "vision centers";
			}
			else if (searchType == ProviderSearchNode.IDD_Providers)
			{
				pageType = "dental care";
			}
			else if (searchType == ProviderSearchNode.IDD_Facilities)
			{
				pageType = "dental care";
			}

			// Returns the empty string when none of the branches matched.
			return pageType;
		}

		/// <summary>
		/// Checks a product code against a fixed set of six values and rejects vision and dental
		/// searches. A code shorter than three characters, or null, is rejected first, so Substring
		/// below always has text to cut.
		/// </summary>
		public static bool IsNexusACOProduct(string code, ProviderSearchNode node)
		{

			if (string.IsNullOrEmpty(code) || code.Length < 3)
			{
				return false;
			}
			// Drops only the first character and keeps the rest, whatever the code's length. For
			// example "X10110" gives "10110", which is in the list. "X101100" gives "101100",
			// which is not.
			string lastTwoDigits = code.Substring(1, code.Length - 1);

			// Listed values break out of the switch and go on to the node check. Anything else
			// returns false at once.
			switch (lastTwoDigits)
			{
				case "10110":
				case "10112":
				case "10087":
				case "10089":
				case "10091":
				case "10093": break;
				default:
					return false;
			}

			// Even a listed code gives false when the node is an IDV or IDD search. Any other
			// node, including Null, passes.
			if (IsVisionSearch(node) || IsDentalSearch(node))
			{
				return false;
			}

			// True only when the code matched the list and the node is neither vision nor dental.
			return true;
		}

		/// <summary>
		/// Overload for callers with no search node. It passes ProviderSearchNode.Null, which is
		/// neither a vision nor a dental node, so only the product code decides the result.
		/// </summary>
		public static bool IsNexusACOProduct(string prodcode)
		{
			return IsNexusACOProduct(prodcode, ProviderSearchNode.Null);
		}
	}
}
