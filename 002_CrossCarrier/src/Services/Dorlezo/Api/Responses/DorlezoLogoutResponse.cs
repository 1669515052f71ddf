/*
 * Maps the XML logout reply, whose success element becomes a bool.
 */
using System.Xml.Serialization;

namespace CrossCarrier.Services.Dorlezo.Api.Responses
{
    [XmlRoot("response")]
    public class DorlezoLogoutResponse
    {
        [XmlElement("success")]
        public bool Success { get; set; }
    }
}
