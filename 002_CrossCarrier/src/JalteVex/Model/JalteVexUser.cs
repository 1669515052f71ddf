/*
 * Defines the user profile for an assessment plus two response shapes: a symptom list and a nested
 * endpoint urgency list. JalteVexUser holds birth date, age, gender, who the assessment is for, an
 * anonymous flag and a selected dependent. Age is a separate field, so nothing here keeps it in
 * step with DateOfBirth. Symptom maps JSON keys to its properties through JsonProperty attributes.
 * The urgency classes have no such attributes, so their property names must match the JSON keys
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;

namespace CrossCarrier.JalteVex.Model
{
    public class JalteVexUser
    {
        public DateTime DateOfBirth { get; set; }
        public int Age { get; set; }
        public GenderType Gender { get; set; }
        public assessmentFor assessmentFor { get; set; }
        public Boolean AnonymousUser { get; set; }
        public Dependent selectedUser { get; set; }
    }
    #region Symptoms List Objects

    //User can browse symptoms from Algorithms Collection
    public class SymptomsResponseObject
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "apSymptom")]
        public List<Symptom> SymptomsList { get; set; }
    }

    public class Symptom
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// The JSON key algorithmId fills ID, so a symptom's ID is an algorithm id rather than a
        /// separate symptom id.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "algorithmId")]
        public string ID { get; set; }

        /// <summary>
        /// The JSON value is read straight into the ApCategoryType enum, so it must convert to that
        /// enum for deserialization to succeed.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public ApCategoryType Type { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
    }

    #endregion

    #region UrgencyList Object

    /// <summary>
    /// Top of the urgency hierarchy: a list of endpoints, each holding ranked urgencies, each of
    /// which holds ranked timeframes.
    /// </summary>
    public class JalteVexEndpointUrgencyList
    {
        public List<JalteVexEndpointUrgency> JalteVexEndpointUrgencies { get; set; }

    }

    public class JalteVexEndpointUrgency
    {
        /// <summary>
        /// Each rank is a plain int that defaults to 0 when absent from the JSON; the lists stay
        /// null when absent.
        /// </summary>
        public List<ap_urgencies> ap_urgencies { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public int rank { get; set; }
    }

    public class ap_urgencies
    {
        public string id { get; set; }
        public string name { get; set; }
        public int rank { get; set; }
        public List<ap_timeframe> ap_timeframes { get; set; }
    }

    public class ap_timeframe
    {
        public string id { get; set; }
        public string name { get; set; }
        public int rank { get; set; }
    }
    #endregion    
}
