/*
 * Maps a provider specialty and its plan enrollments from JSON. Each enrollment's id, status and
 * role stay as raw strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class ProviderPlanSpecialty
	{
			[JsonProperty(PropertyName = "specialty")]
			public string specialty { get; set; }

			[JsonProperty (PropertyName = "specialtyGroup")]
			public string specialtyGroup { get; set; }

			/// <summary>
			/// Stays false when the key is absent.
			/// </summary>
			[JsonProperty (PropertyName = "boardCertified")]
			public bool boardCertified { get; set; }

			/// <summary>
			/// Stays null when the JSON has no enrollment key.
			/// </summary>
			[JsonProperty (PropertyName = "enrollment")]
			public List<ProviderPlanEnrollment> enrollment { get; set; }
	}


	public class ProviderPlanEnrollment
	{
			[JsonProperty (PropertyName = "enrollmentId")]
			public string enrollmentId { get; set; }

			[JsonProperty (PropertyName = "enrollmentStatus")]
			public string enrollmentStatus { get; set; }

			[JsonProperty (PropertyName = "enrollmentRole")]
			public string enrollmentRole { get; set; }
	}
}
