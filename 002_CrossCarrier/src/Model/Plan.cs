/*
 * Holds a benefit plan's identity, coverage period, contribution cap, and its family and
 * individual deductible and out-of-pocket amounts.
 */
using System;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	using Enums;

    public class Plan
    {
        public Plan()
        {

        }

        public string ID { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }

        /// <summary>
        /// Serialized as the enum member's name rather than its number, so JSON values must match a
        /// CoverageType name.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public CoverageType CoverageType { get; set; }
        /// <summary>
        /// Non-nullable dates, so values absent from the JSON keep DateTime.MinValue.
        /// </summary>
        public DateTime CoverageStarts { get; set; }
        public DateTime CoverageEnds { get; set; }
        public decimal MaxContribution { get; set; }

        /// <summary>
        /// Family and individual amounts are independent fields; no relation between them is
        /// enforced here.
        /// </summary>
        public decimal DeductibleFamily { get; set; }
        public decimal DeductibleIndividual { get; set; }
        public decimal OutOfPocketFamily { get; set; }
        public decimal OutOfPocketIndividual { get; set; }

        public decimal GetDeductibleFamilyForCoverageType(CoverageType type)
        {
            throw new Exception("Method not implemented");
        }

        public decimal GetDeductibleIndividualForCoverageType(CoverageType type)
        {
            throw new Exception("Method not implemented");
        }

        public decimal GetOutOfPocketFamilyForCoverageType(CoverageType type)
        {
            throw new Exception("Method not implemented");
        }

        public decimal GetOutOfPocketIndividualForCoverageType(CoverageType type)
        {
            throw new Exception("Method not implemented");
        }
    }
}
