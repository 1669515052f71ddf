/*
 * Wraps a list of single-sign-on items and answers chat questions from the first item only.
 */
using System;
using System.Collections.Generic;

namespace CrossCarrier.Model.SSO
{
    public class SSO
    {

        public List<SSOItem> data { get; set; }
        public SSO()
        {
            this.data = new List<SSOItem>();
        }

        /// <summary>
        /// An empty list gives false; data must not be null, because Count is read directly.
        /// </summary>
        public bool HasChatUrl()
        {
            bool urlExists = false;
            if (this.data.Count > 0)
            {
                urlExists = data[0].HasSecureChatUrl();
            }
            return urlExists;
        }

        public String GetChatUrl()
        { 
            var url = string.Empty;
            if (this.data.Count > 0)
            {
                url = data[0].Url;
            }
            return url;
        }

        /// <summary>
        /// Short-circuits, so the first item is checked only when one exists.
        /// </summary>
        public bool IsChatAvailable()
        {
			return this.data.Count > 0 && this.data[0].IsChatAvailable();
        }
    }
}
