/*
 * Models the chat pre-check reply and the two parameter sets sent for chat. PrechatServiceResponse
 * turns queue, wait and staffing figures into a yes/no availability answer and into a reason
 * string. PrechatRequestParams and GenesysChatRequestParameters are both built from one
 * ChatParameters object. Each copies its fields, lowercases two flags and renames three
 * sub-function labels through identical mapping methods; the second class also adds the contact's
 * identity and chat-page fields.
 */
using System;

namespace CrossCarrier.Model
{
    /// <summary>
    /// The thresholds arrive as strings while the live counts are integers, so both methods below
    /// parse the thresholds before comparing.
    /// </summary>
    public class PrechatServiceResponse
    {
        public string serviceStatus { get; set; }
        public string serviceFailureReason { get; set; }
        public string hoursOfOperationStatus { get; set; }
        public string closedReason { get; set; }
        public string holidayname { get; set; }
        public string hoursOfOperation { get; set; }
        public Int32 longestWaitTime { get; set; }
        public string longestWaitTimeThreshold { get; set; }
        public Int32 chatsInQueue { get; set; }
        public string chatsInQueueThreshold { get; set; }
        public Int32 agentsLoggedIn { get; set; }
        public string agentsLoggedInThreshold { get; set; }
        public string cacheMaxAge { get; set; }
        public string ChatType { get; set; }
        public string VAG { get; set; }
        public string VQ { get; set; }
        public string debugMessages { get; set; }


        /// <summary>
        /// All four conditions must hold: the status is "open" in any case, the queue and wait
        /// figures are strictly lower than their thresholds, and at least one agent is logged in.
        /// Example: status Open, chatsInQueue 3 with threshold "10", longestWaitTime 45 with
        /// threshold "60" and agentsLoggedIn 2 give true; a queue of exactly 10 gives false.
        /// </summary>
        public bool IsGenesisChatAvailable()
        {
            int chatsInQueueThresholdCount = 0;
            // A missing or non-numeric threshold leaves the count at 0. Because the comparison is
            // strict, any non-negative live figure then fails it.
            Int32.TryParse(chatsInQueueThreshold, out chatsInQueueThresholdCount);

            int longestWaitTimeThresholdCount = 0;
            Int32.TryParse(longestWaitTimeThreshold, out longestWaitTimeThresholdCount);

            if(String.Equals(hoursOfOperationStatus, "open", StringComparison.OrdinalIgnoreCase) 
                && this.chatsInQueue < chatsInQueueThresholdCount
                && this.longestWaitTime < longestWaitTimeThresholdCount 
                && this.agentsLoggedIn > 0 
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first failing condition in a fixed order: hours, queue, wait, then agents.
        /// The checks use strictly-greater and equal-to-zero, so a queue or wait equal to its
        /// threshold, or a negative agent count, triggers none of them. Unless a later check fires,
        /// such a case falls through to "unknown error".
        /// </summary>
        public string PreChatErrorCode()
        {
            try
            {
                int chatsInQueueThresholdCount = 0;
                Int32.TryParse(chatsInQueueThreshold, out chatsInQueueThresholdCount);

                int longestWaitTimeThresholdCount = 0;
                Int32.TryParse(longestWaitTimeThreshold, out longestWaitTimeThresholdCount);

                // Any status other than "open" (ignoring case), including null, is reported as
                // closed before the figures are examined.
                if (!String.Equals(hoursOfOperationStatus, "open", StringComparison.OrdinalIgnoreCase)) 
                { 
                    return "hoursofoperation closed"; 
                }
                if (this.chatsInQueue > chatsInQueueThresholdCount)
                {
                    return "chatsinqueue threshold reached";
                }
                if (this.longestWaitTime > longestWaitTimeThresholdCount)
                {
                    return "longestwaittime threshold reached";
                }
                if (this.agentsLoggedIn == 0)
                {
                    return "no agents logged in";
                }

                // Also reached when every condition passes, so this string does not by itself mean
                // chat is unavailable; IsGenesisChatAvailable gives that answer.
                return "unknown error";
            }
            catch (Exception)
            {
               return "unknown error";
            }
        }

    }

   

    /// <summary>
    /// Holds only the routing fields of ChatParameters, without the contact's identity details.
    /// </summary>
    public class PrechatRequestParams
    {
        public string _ENT_Unit { get; set; }
        public string _ENT_Segment { get; set; }
        public string _ENT_Function { get; set; }
        public string _ENT_SubFunction { get; set; }
        public string _ENT_Product { get; set; }
        public string _ENT_Consortium { get; set; }
        public string _ENT_Client { get; set; }
        public string _ENT_ContactGroupID { get; set; }
        public string _ENT_DedicatedCustSvc { get; set; }
        public string _ENT_OffshoreRestrictFlag { get; set; }
        public string _ENT_ContactSourceSystem { get; set; }
        public string _ENT_ContactConstituentType { get; set; }
        /// <summary>
        /// A null chatParameters is allowed. Every null-conditional read then yields null, so all
        /// properties stay null, and the sub-function mapping passes the null through.
        /// </summary>
        public PrechatRequestParams(CrossCarrier.Model.SSO.ChatParameters chatParameters)
        {
            this._ENT_Client = chatParameters?.entclient;
            this._ENT_Unit = chatParameters?.entunit;
            this._ENT_Segment = chatParameters?.entsegment;
            this._ENT_Function = chatParameters?.entfunction;
            // Renamed here, so the request carries the short label rather than the raw value from
            // ChatParameters.
            this._ENT_SubFunction = MappedSubFunctionNameForChat(chatParameters?.entsubFunction);
            this._ENT_Product = chatParameters?.entproduct;
            this._ENT_Consortium = chatParameters?.entconsortium;
            this._ENT_Client = chatParameters?.entclient;
            this._ENT_ContactGroupID = chatParameters?.entcontactGroupID;
            // These two flags are lowercased with the current culture; the other fields are copied
            // unchanged.
            this._ENT_DedicatedCustSvc = chatParameters?.entdedicatedCustSvc?.ToLower();
            this._ENT_OffshoreRestrictFlag = chatParameters?.entoffshoreRestrictFlag?.ToLower();
            this._ENT_ContactSourceSystem = chatParameters?.entcontactSourceSystem;
            this._ENT_ContactConstituentType = chatParameters?.entcontactConstituentType;
        }

		/// <summary>
		/// Compares ignoring case and replaces three known labels with short forms; anything else,
		/// including null, comes back as given. Example: "prescription benefits" becomes "Rx",
		/// while "Claims" stays "Claims".
		/// </summary>
		public string MappedSubFunctionNameForChat(string subFunction)
		{
			string mappedSubFunction = subFunction;

			if (String.Equals(subFunction, "Benefits & Coverage", StringComparison.OrdinalIgnoreCase))
			{
				mappedSubFunction = "Benefits";
			}
			else if (String.Equals(subFunction, "Prescription Benefits", StringComparison.OrdinalIgnoreCase))
			{
				mappedSubFunction = "Rx";
			}
			else if (String.Equals(subFunction, "Application Support", StringComparison.OrdinalIgnoreCase))
			{
				mappedSubFunction = "TechSupport";
			}

			return mappedSubFunction;
		}
    }

    /// <summary>
    /// Carries the full chat request. It has the same routing fields as PrechatRequestParams, under
    /// names without the leading underscore. It adds the contact's name, birth date, member and
    /// employee identifiers, plan details, address, phone, chat type and portal page.
    /// </summary>
    public class GenesysChatRequestParameters
    {
        public string ENT_ContactFirstNm { get; set; }
        public string ENT_ContactLastNm { get; set; }
        public string ENT_SourceMemberID { get; set; }
        public string ENT_ContactDOB { get; set; }
        public string ENT_ClientEmployeeID { get; set; }
        public string ENT_PlanVariationCD { get; set; }
        public string ENT_SharedArrangement { get; set; }
        public string ENT_ObligorID { get; set; }
        public string ENT_ContactConstituentID { get; set; }
        public string ENT_ContactConstituentSourceID { get; set; }
        public string ENT_FromAddress { get; set; }
        public string ENT_ContactPhoneNbr { get; set; }
        public string ENT_ChatType { get; set; }
        public string CHAT_PortalPage { get; set; }
        public string ENT_Unit { get; set; }
        public string ENT_Segment { get; set; }
        public string ENT_Function { get; set; }
        public string ENT_SubFunction { get; set; }
        public string ENT_Product { get; set; }
        public string ENT_Consortium { get; set; }
        public string ENT_Client { get; set; }
        public string ENT_ContactGroupID { get; set; }
        public string ENT_DedicatedCustSvc { get; set; }
        public string ENT_OffshoreRestrictFlag { get; set; }
        public string ENT_ContactSourceSystem { get; set; }
        public string ENT_ContactConstituentType { get; set; }
        /// <summary>
        /// Builds the routing fields exactly as PrechatRequestParams does, then copies the contact
        /// fields as given; a null argument leaves every property null.
        /// </summary>
        public GenesysChatRequestParameters(CrossCarrier.Model.SSO.ChatParameters chatParameters)
        {
            this.ENT_Client = chatParameters?.entclient;
            this.ENT_Unit = chatParameters?.entunit;
            this.ENT_Segment = chatParameters?.entsegment;
            this.ENT_Function = chatParameters?.entfunction;
            this.ENT_SubFunction = MappedSubFunctionNameForChat(chatParameters?.entsubFunction);
            this.ENT_Product = chatParameters?.entproduct;
            this.ENT_Consortium = chatParameters?.entconsortium;
            this.ENT_Client = chatParameters?.entclient;
            this.ENT_ContactGroupID = chatParameters?.entcontactGroupID;
            this.ENT_DedicatedCustSvc = chatParameters?.entdedicatedCustSvc?.ToLower();
            this.ENT_OffshoreRestrictFlag = chatParameters?.entoffshoreRestrictFlag?.ToLower();
            this.ENT_ContactSourceSystem = chatParameters?.entcontactSourceSystem;
            this.ENT_ContactConstituentType = chatParameters?.entcontactConstituentType;
            this.ENT_ContactFirstNm = chatParameters?.entcontactFirstNm;
            this.ENT_ContactLastNm = chatParameters?.entcontactLastNm;
            this.ENT_SourceMemberID = chatParameters?.entsourceMemberID;
            this.ENT_ContactDOB = chatParameters?.entcontactDOB;
            this.ENT_ClientEmployeeID = chatParameters?.entclientEmployeeID;
            this.ENT_PlanVariationCD = chatParameters?.entplanVariationCD;
            this.ENT_SharedArrangement = chatParameters?.entsharedArrangement;
            this.ENT_ObligorID = chatParameters?.entobligorID;
            this.ENT_ContactConstituentID = chatParameters?.entcontactConstituentID;
            this.ENT_ContactConstituentSourceID = chatParameters?.entcontactConstituentSourceID;
            this.ENT_FromAddress = chatParameters?.entfromAddress;
            this.ENT_ContactPhoneNbr = chatParameters?.entcontactPhoneNbr;
            this.ENT_ChatType = chatParameters?.entchatType;
            this.CHAT_PortalPage = chatParameters?.chatportalPage;
        }

		/// <summary>
		/// Keeps the same three mappings as the method in PrechatRequestParams. A label added to
		/// only one of them makes the pre-check and the chat request carry different sub-function
		/// values.
		/// </summary>
		public string MappedSubFunctionNameForChat(string subFunction)
		{
			string mappedSubFunction = subFunction;

			if (String.Equals(subFunction, "Benefits & Coverage", StringComparison.OrdinalIgnoreCase))
			{
				mappedSubFunction = "Benefits";
			}
			else if (String.Equals(subFunction, "Prescription Benefits", StringComparison.OrdinalIgnoreCase))
			{
				mappedSubFunction = "Rx";
			}
			else if (String.Equals(subFunction, "Application Support", StringComparison.OrdinalIgnoreCase))
			{
				mappedSubFunction = "TechSupport";
			}

			return mappedSubFunction;
		}
    }

}
