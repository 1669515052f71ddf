/*
 * Maps the XML metadata that describes provider search fields. Each named field holds sets, and
 * each set lists selectable code/description options plus constraint entries carrying a name, a
 * type and a text value. Every constructor starts its arrays empty rather than null, so a fresh
 * object can be iterated without null checks.
 */
using System.Xml.Serialization;

namespace CrossCarrier.Services.Dorlezo.Api.Responses
{
    [XmlRoot("response")]
    public class DorlezoProviderSearchMetaResponse
    {
        public DorlezoProviderSearchMetaResponse()
        {
            Fields = new Field[0];
        }

        [XmlElement("field"), XmlArrayItem("field")]
        public Field[] Fields { get; set; }

        public class Field
        {
            public Field()
            {
                Sets = new Set[0];
            }
            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlElement("set"), XmlArrayItem("set")]
            public Set[] Sets { get; set; }
        }

        public class Set
        {
            public Set()
            {
                Options = new Option[0];
                Contrains = new Contrain[0];
            }
            [XmlArray("options"), XmlArrayItem("option")]
            public Option[] Options { get; set; }

            [XmlArray("contrains"), XmlArrayItem("contrain")]
            public Contrain[] Contrains { get; set; }
        }

        public class Option
        {
            [XmlElement("code")]
            public string Code { get; set; }

            [XmlElement("description")]
            public string Description { get; set; }
        }

        public class Contrain
        {
            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlAttribute("type")]
            public string Type { get; set; }

            /// <summary>
            /// XmlText puts the element's inner text into Value, while name and type come from
            /// attributes on the same contrain element.
            /// </summary>
            [XmlText]
            public string Value { get; set; }
        }
    }
}
