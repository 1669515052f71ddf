/*
 * Data shapes for the global intelligence content exchange, read and written with Newtonsoft.Json.
 * A response wraps a success flag, a message and an entity that holds a country, a client and that
 * client's topics. A download request sends a country, a client and the IDs of the chosen topics
 * back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class GlobalIntelligenceContentTopic
	{
		[JsonProperty("Id")]
		public string Id { get; set; }
		[JsonProperty("Title")]
		public string Title { get; set; }
		[JsonProperty("Sequence")]
		public int Sequence { get; set; }
		[JsonProperty("Description")]
		public string Description { get; set; }
		// This is used in the UI only, not coming from the back end
		public bool isSelected { get; set; }
	}

	public class GlobalIntelligenceContentEntity
	{
		[JsonProperty ("CountryId")]
		public string CountryId { get; set; }
		[JsonProperty ("ClientId")]
		public string ClientId { get; set; }
		[JsonProperty ("Topics")]
		public List<GlobalIntelligenceContentTopic> Topics { get; set; }
	}

	public class GlobalIntelligenceContentResponse
	{
		[JsonProperty ("Entity")]
		public GlobalIntelligenceContentEntity Entity { get; set; }
		[JsonProperty ("IsSuccess")]
		public bool IsSuccess { get; set; }
		[JsonProperty ("Message")]
		public string Message { get; set; }
	}

	public class GlobalIntelligenceDownloadRequest
	{
		/// <summary>
		/// Stores the given list reference as is, so later changes to the caller's list show up in
		/// TopicIds, and a null list stays null.
		/// </summary>
		public GlobalIntelligenceDownloadRequest (string inCountryId, string inClientId, List<string> inTopicIds)
		{
			CountryId = inCountryId;
			ClientId = inClientId;
			TopicIds = inTopicIds;
		}

		[JsonProperty ("CountryId")]
		public string CountryId { get; set; }
		[JsonProperty ("ClientId")]
		public string ClientId { get; set; }
		[JsonProperty ("TopicIds")]
		public List<string> TopicIds { get; set; }
	}
}
