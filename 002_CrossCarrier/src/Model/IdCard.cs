/*
 * ID card models in which IdCard holds card metadata and a list of IdCardImage entries, with the
 * IsFront flag telling front from back. The constructor that takes images builds that pair, and
 * the front and back helpers pick them back out by the flag. The action-name method turns CardType
 * into a fixed action string. JSON mapping attributes appear only on card type, relationship code
 * and dependent number.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Linq;
using CrossCarrier.Enums;

namespace CrossCarrier.Model
{
    public class IdCard
    {
        /// <summary>
        /// Starts with an empty image list, so the front and back lookups return null rather than
        /// throwing when no images were added.
        /// </summary>
        public IdCard()
        {
            Images = new List<IdCardImage>();
        }

        public IdCard(byte[] frontImageByteArray, byte[] backImageByteArray, int idNumber, IdCardImageOrigin origin)
        {
            Id = idNumber;
            // Records local time, not UTC.
            CreateDate = DateTime.Now;

            Images = new List<IdCardImage>();
            // Front is added before back, but the lookups below select by the IsFront flag, not by
            // position.
            Images.Add(new IdCardImage(true, frontImageByteArray));
            Images.Add(new IdCardImage(false, backImageByteArray));

            Origin = origin;
        }

        public int Id { get; set; }

        public DateTime CreateDate { get; set; }

        public string LastPrintDate { get; set; }

        public string CardEffectiveDate { get; set; }

        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public string Fullname { get; set; }

        public DateTime BirthDate { get; set; }

        [JsonProperty(PropertyName = "cardType")]
        public string CardType { get; set; }

        /// <summary>
        /// StringEnumConverter reads and writes the relationship type by its enum member name
        /// instead of its number.
        /// </summary>
        [JsonProperty(PropertyName = "eligRelTypeCode"), JsonConverter(typeof(StringEnumConverter))]
        public IdCardRelationshipType RelationshipType { get; set; }

        [JsonProperty(PropertyName = "dependentSeqNbr")]
        public string DependentSequenceNumber { get; set; }

        public List<IdCardImage> Images { get; set; }

        public string lastPrintDate { get; set; }

        public IdCardImageOrigin Origin { get; set; }

        public IdCardImage GetFrontCardImage()
        {
            return Images.FirstOrDefault(c => c.IsFront.Equals(true));
        }

        public IdCardImage GetBackCardImage()
        {
            return Images.FirstOrDefault(c => c.IsFront.Equals(false));
        }

        /// <summary>
        /// Expects a front image to exist; when none is present, GetFrontCardImage returns null and
        /// reading Content throws.
        /// </summary>
        public byte[] GetFrontCardImageAsByteArray()
        {
            return GetFrontCardImage().Content;
        }

        public byte[] GetBackCardImageAsByteArray()
        {
            return GetBackCardImage().Content;
        }

        /// <summary>
        /// Matches CardType exactly and case-sensitively; null or any other value keeps the medical
        /// default, so a lower-case "dental" yields the medical string.
        /// </summary>
        public String GetAdobeActionName(){
			var actionName = "dordedex:health4me: id cards:medical card";
			switch (this.CardType)
			{
				case "Dental" : 
					actionName = "dordedex:health4me: id cards:dental card";
					break;

				case "Rx":
					actionName = "dordedex:health4me: id cards:rx card";
					break;

				case "Vision":
					actionName = "dordedex:health4me: id cards:vision card";
					break;

				case "Medical":
					actionName = "dordedex:health4me: id cards:medical card";
					break;
			}

			return actionName;
		}
    }

    public class IdCardImage
    {
        public IdCardImage()
        {
        }

        public IdCardImage(bool isFront, byte[] content)
        {
            IsFront = isFront;
            Content = content;
        }

        public byte[] Content { get; set; }

        public double Length { get; set; }

        public string ContentType { get; set; }

        public bool IsFront { get; set; }
    }
}
