/*
 * Header reports whether a call failed, with its status code and message; each Body entry names a
 * plan and two document paths.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class Header
    {
        public bool iserror { get; set; }
        public int statuscode { get; set; }
        public string statusmessage { get; set; }
    }

    public class Body
    {
        public string planName { get; set; }
        public string evidenceOfCoverageEngPath { get; set; }
        public string evidenceOfCoverageSpPath { get; set; }
    }
    	
}
