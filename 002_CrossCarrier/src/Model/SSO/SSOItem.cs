/*
 * Describes one single-sign-on target: its token, address, request method, body and headers,
 * related handbooks, chat parameters and chat status. SSO reads the first such item to decide
 * whether a chat link exists and whether chat is available. ChatParameters feeds the pre-check and
 * chat request builders.
 */
using System;
using System.Collections.Generic;

namespace CrossCarrier.Model.SSO
{
    public class SSOItem
    {
        /// <summary>
        /// OpenToken and Url default to empty strings, so a new item reports no secure chat URL
        /// until Url is set.
        /// </summary>
        public string OpenToken { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;

        public string AppId { get; set; }
        public string Body { get; set; }
        public string Client { get; set; }
        public string ClientType { get; set; }
        /// <summary>
        /// Headers and Handbooks have no default and stay null unless they are assigned or present
        /// in the input.
        /// </summary>
        public List<SSOHeader> Headers { get; set; }
        public List<HandBooks> Handbooks { get; set; }
        public string HttpMethod { get; set; }
        public ChatParameters chatParameters { get;set; }
        public ChatAvailablilityType ChatStatus { get; set; }

        public SSOItem() { }

        public bool HasSecureChatUrl()
        {
            return !string.IsNullOrEmpty(Url);
        }

        /// <summary>
        /// Online and busy both count as available; any other ChatStatus value gives false.
        /// </summary>
        public bool IsChatAvailable()
        {
            if(this.ChatStatus == ChatAvailablilityType.online 
				|| this.ChatStatus == ChatAvailablilityType.busy
               )
            {
                return true;
            }
            return false;
        }


    }
    public class SSOHeader
    {
        public SSOHeader() { }
        public string key { get; set;}
        public string value { get; set; }
    }
    public class HandBooks
    {
        public HandBooks() { }
        public string id { get; set; }
        public string productId { get; set; }
        public string title { get; set; }
        public string link { get; set; }
        public string year { get; set; }
        public string fileType { get; set; }
        public string state { get; set; }
        public string hpbp { get; set; }
    }

    /// <summary>
    /// Every field is a string that PrechatRequestParams or GenesysChatRequestParameters copies.
    /// Those builders lowercase entdedicatedCustSvc and entoffshoreRestrictFlag and remap
    /// entsubFunction, while PrechatRequestParams ignores the contact identity fields.
    /// </summary>
    public class ChatParameters
    {
        public ChatParameters() { }
        public String entsharedArrangement { get; set; }
        public String entcontactFirstNm { get; set; }
        public String entcontactLastNm { get; set; }
        public String entclientEmployeeID { get; set; }
        public String entcontactDOB { get; set; }
        public String entunit { get; set; }
        public String entsegment { get; set; }
        public String entfunction { get; set; }
        /// <summary>
        /// The request builders shorten the values "Benefits &amp; Coverage", "Prescription
        /// Benefits" and "Application Support"; other values pass through unchanged.
        /// </summary>
        public String entsubFunction { get; set; }
        public String entcontactGroupID { get; set; }
        public String entplanVariationCD { get; set; }
        public String entobligorID { get; set; }
        public String entcontactConstituentID { get; set; }
        public String entcontactConstituentSourceID { get; set; }
        public String entcontactConstituentType { get; set; }
        public String entfromAddress { get; set; }       
        public String entcontactPhoneNbr { get; set; }
        public String entchatType { get; set; }
        public String entsourceMemberID { get; set; }
        public String entclient { get; set; }
        public String entdedicatedCustSvc { get; set; }
        public String entproduct { get; set; }
        public String entconsortium { get; set; }
        public String entoffshoreRestrictFlag { get; set; }
        public String entcontactSourceSystem { get; set; }
        public String chatportalPage { get; set; }

    }
}
