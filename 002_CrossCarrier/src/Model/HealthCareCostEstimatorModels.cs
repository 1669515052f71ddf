/*
 * Defines the JSON shapes for treatments and their care paths. HCETreatment and Treatments map the
 * same kinds of keys, but HCETreatment reads id and mappedCarePathNumber as int and the other
 * reads them as strings. The care-path list key is spelled differently in the two classes, and so
 * is the care-path code key in CarepathMinimal and TreatmentDetailList. ECC_Treatments wraps a
 * list of Treatments under its own property name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class HCETreatment
	{
		[JsonProperty(PropertyName="shortName")]
		public string shortName { get; set; }
		[JsonProperty(PropertyName="messageText")]
		public string messageText { get; set; }
		/// <summary>
		/// An int property, so a JSON value that can't convert to an int makes deserialization
		/// throw.
		/// </summary>
		[JsonProperty(PropertyName="mappedCarePathNumber")]
		public int mappedCarePathNumber { get; set; }
		[JsonProperty(PropertyName="id")]
		public int id { get; set; }
		[JsonProperty(PropertyName="description")]
		public string description { get; set; }
		[JsonProperty(PropertyName="code")]
		public string code { get; set; }
		/// <summary>
		/// Key spelled "carepathMinimal", unlike the "carePathMinimal" key used by Treatments.
		/// </summary>
		[JsonProperty(PropertyName="carepathMinimal")]
		public List<CarepathMinimal> carepathMinimal { get; set; }

		public HCETreatment ()
		{}
	}

	public class CarepathMinimal
	{
		[JsonProperty(PropertyName="carePathId")]
		public string carePathId { get; set; }
		[JsonProperty(PropertyName="carePathName")]
		public string carePathName { get; set; }
		[JsonProperty(PropertyName="carePathSubCat")]
		public string carePathSubCat { get; set; }
		/// <summary>
		/// Key spelled "carepathCode", unlike the "carePathCode" key used by TreatmentDetailList.
		/// </summary>
		[JsonProperty(PropertyName="carepathCode")]
		public string carepathCode { get; set; }
		[JsonProperty(PropertyName="covSubType")]
		public string covSubType { get; set; }
		[JsonProperty(PropertyName="coverageTypeCd")]
		public string coverageTypeCd { get; set; }

		public CarepathMinimal ()
		{}
	}

	public class ECC_Treatments
	{
		/// <summary>
		/// No JsonProperty attribute, so the JSON key must match the name treatmentsList.
		/// </summary>
		public List<Treatments> treatmentsList { get; set; }

		public ECC_Treatments ()
		{}
	}

	public class Treatments
	{
		[JsonProperty(PropertyName="id")]
		public string id { get; set; }
		[JsonProperty(PropertyName="messageText")]
		public string messageText { get; set; }
		[JsonProperty(PropertyName="code")]
		public string code { get; set; }
		[JsonProperty(PropertyName="mappedCarePathNumber")]
		public string mappedCarePathNumber { get; set; }
		[JsonProperty(PropertyName="shortName")]
		public string shortName { get; set; }
		[JsonProperty(PropertyName="description")]
		public string description { get; set; }
		/// <summary>
		/// Maps the "carePathMinimal" key to a property with a different name.
		/// </summary>
		[JsonProperty(PropertyName="carePathMinimal")]
		public List<TreatmentDetailList> treatmentDetailList { get; set; }

		public Treatments ()
		{}
	}

	public class TreatmentDetailList
	{
		[JsonProperty(PropertyName="carePathId")]
		public string carePathId { get; set; }
		[JsonProperty(PropertyName="carePathName")]
		public string carePathName { get; set; }
		[JsonProperty(PropertyName="carePathCode")]
		public string carePathCode { get; set; }
		[JsonProperty(PropertyName="coverageTypeCd")]
		public string coverageTypeCd { get; set; }
		[JsonProperty(PropertyName="covSubType")]
		public string covSubType { get; set; }
		[JsonProperty(PropertyName="carePathSubCat")]
		public string carePathSubCat { get; set; }

		public TreatmentDetailList ()
		{}
	}
}
