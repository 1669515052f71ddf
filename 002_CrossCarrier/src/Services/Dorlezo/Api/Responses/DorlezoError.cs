/*
 * Defines the error shape shared by the JSON and XML responses, and the routine that turns a list
 * of those errors into exceptions. ThrowOnError returns quietly on a null or empty list; otherwise
 * it always throws, choosing the exception type by error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CrossCarrier.Exceptions;
using Newtonsoft.Json;

namespace CrossCarrier.Services.Dorlezo.Api.Responses
{
    public class DorlezoError
    {
        [XmlElement("errorCode")]
        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [XmlElement("errorText")]
        [JsonProperty("errorText")]
        public string ErrorText { get; set; }
    }

    public class DorlezoErrorCollection
    {
        [JsonProperty("error")]
        public IList<DorlezoError> Error { get; set; }
    }

    public static class DorlezoErrorHelper
    {
        public static void ThrowOnError(IEnumerable<DorlezoError> errors)
        {
            if (errors == null || !errors.Any( ))
            {
                return;
            }

            // check for specific exceptions

            DorlezoError match = errors.FirstOrDefault(e => e.ErrorCode.Equals("ERR-2002", StringComparison.OrdinalIgnoreCase));
            if (match != null)
            {
                throw new InvalidSessionException( );
            }

            // This is checked only after the session code, so a list holding both ERR-2002 and a
            // matching ERR-1004 raises InvalidSessionException. ERR-1004 also needs the text
            // Invalid Search, and both are compared without regard to case.
            match = errors.FirstOrDefault(e => e.ErrorCode.Equals("ERR-1004", StringComparison.OrdinalIgnoreCase) && e.ErrorText.Equals("Invalid Search", StringComparison.OrdinalIgnoreCase));
            if (match != null)
            {
                throw new InvalidSearchException();
            }

            // generic handling
            DorlezoError error = errors.First( );
            // Any other list reports only its first entry; for example, code ABC with text Failed
            // gives the message "ABC: Failed".
            throw new Exception(error.ErrorCode + ": " + error.ErrorText);
        }
    }
}
