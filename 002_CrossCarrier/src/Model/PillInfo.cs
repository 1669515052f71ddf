/*
 * Response models for pill lookups of products, shapes and colors. Each response constructor
 * creates an empty list, so when Json.NET finds no matching key the list stays empty instead of
 * null; an explicit JSON null still overwrites it. PillInfo and PillColor override ToString to
 * produce readable text.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
	public class PillInfoResponse
	{
		public PillInfoResponse ()
		{
			pillInfo = new List<PillInfo> ();
		}

		[JsonProperty(PropertyName="Products")]
		public List<PillInfo> pillInfo { get; set;}
	}

	public class PillInfo
	{
		[JsonProperty (PropertyName = "Color")]
		public string Color{ get; set; }

		[JsonProperty (PropertyName = "Description")]
		public string Description{ get; set; }

		[JsonProperty (PropertyName = "ImprintSideOne")]
		public string ImprintSideOne{ get; set; }

		[JsonProperty (PropertyName = "ImprintSideTwo")]
		public string ImprintSideTwo{ get; set; }

		[JsonProperty (PropertyName = "Manufacturer")]
		public string Manufacturer{ get; set; }

		[JsonProperty (PropertyName = "Name")]
		public string Name{ get; set; }

		[JsonProperty (PropertyName = "Shape")]
		public string Shape{ get; set; }

		[JsonProperty (PropertyName = "ImageUrl")]
		public string ImageUrl { get; set; }

        public override string ToString()
        {
			// Lists all eight fields in order; string.Format prints a null field as empty text.
			return string.Format("[PillInfo: Color={0}, Description={1}, ImprintSideOne={2}, ImprintSideTwo={3}, Manufacturer={4}, Name={5}, Shape={6}, ImageUrl={7}]", Color, Description, ImprintSideOne, ImprintSideTwo, Manufacturer, Name, Shape, ImageUrl);
        }
    }


	public class PillShapesResponse
	{
		public PillShapesResponse ()
		{
			pillShape = new List<PillShape> ();
		}

		[JsonProperty(PropertyName="Shapes")]
		public List<PillShape> pillShape { get; set; }
	}

	public class PillShape
	{
		/// <summary>
		/// PillColor uses the same Id and Name JSON keys; only the C# property names differ.
		/// </summary>
		[JsonProperty (PropertyName = "Id")]
		public string ShapeId{ get; set; }

		[JsonProperty (PropertyName = "Name")]
		public string ShapeName{ get; set; }
	}

	public class PillColorResponse
	{
		public PillColorResponse ()
		{
			pillColor = new List<PillColor> ();
		}

		[JsonProperty(PropertyName="Colors")]
		public List<PillColor> pillColor { get; set; }
	}

	public class PillColor
	{
		[JsonProperty (PropertyName = "Id")]
		public string ColorId{ get; set; }

		[JsonProperty (PropertyName = "Name")]
		public string ColorName{ get; set; }

		public override string ToString ()
		{
			// For example, ColorId "3" and ColorName "Blue" give "3 by Blue"; a null part becomes
			// empty.
			return ColorId + " by " + ColorName;
		}
	}
}
