/*
 * Maps the pill identifier replies from JSON: lists of colors, shapes and matching products. Each
 * product is described by its color, shape, both imprint sides, name, manufacturer, description
 * and image link.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model.PillIdentifier
{
	public class PillColorResponse
	{
		[JsonProperty(PropertyName = "colors")]
		public List<PillColor> colors {get; set;}
	}

    public class PillShapeResponse
    {
		[JsonProperty(PropertyName = "shapes")]
		public List<PillShape> shapes { get; set; }
    }

	/// <summary>
	/// This class has a single two-argument public constructor and no parameterless one, so
	/// Json.NET builds shapes through it, matching the id and name parameters to the JSON fields.
	/// </summary>
	public class PillShape
	{
		public PillShape(string id, string name)
		{
			this.id = id;
			this.name = name;
		}

		[JsonProperty(PropertyName = "id")]
		public string id { get; set; }

		[JsonProperty(PropertyName = "name")]
		public string name { get; set; }
	}
		
	public class PillProductResponse
	{
		[JsonProperty(PropertyName = "products")]
		public List<PillProduct> products { get; set; }
	}


	/// <summary>
	/// Every field is a plain string, and unlike PillShape this class needs no constructor
	/// arguments.
	/// </summary>
	public class PillProduct
	{
		[JsonProperty(PropertyName = "color")]
		public string color { get; set; }
		[JsonProperty(PropertyName = "description")]
		public string description { get; set; }
		[JsonProperty(PropertyName = "imageUrl")]
		public string imageUrl { get; set; }
		[JsonProperty(PropertyName = "imprintSideOne")]
		public string imprintSideOne { get; set; }
		[JsonProperty(PropertyName = "imprintSideTwo")]
		public string imprintSideTwo { get; set; }
		[JsonProperty(PropertyName = "manufacturer")]
		public string manufacturer { get; set; }
		[JsonProperty(PropertyName = "name")]
		public string name { get; set; }
		[JsonProperty(PropertyName = "shape")]
		public string shape { get; set; }
	}
}
