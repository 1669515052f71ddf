/*
 * Holds one notification decoded from an hcce URL: an element name, optional key/value data and
 * several URL and event strings. Each is read and written through a Java-style getter and setter
 * pair with no validation.
 */
using System;
using System.Collections.Generic;

namespace CrossCarrier.Droid
{
    public class NotificationDTO
    {
        /// <summary>
        /// Fragments branch on this text, either by exact match such as GET_SAVEDPATH_CLICK or by
        /// substring such as SESSION_END_ERROR.
        /// </summary>
        private String element;
        private String evnt;
        private String virtualUrl;
        private String virtualProvider;
        /// <summary>
        /// Stored by reference, so later changes to the dictionary passed to setData show through
        /// getData. It stays null until setData is called.
        /// </summary>
        private Dictionary<string, string> data;
        private string hiqUrl;
        private string qualityUrl;


        public String getElement()
        {
            return element;
        }

        public void setElement(String element)
        {
            this.element = element;
        }

        public String getEvent()
        {
            return evnt;
        }

        public void setEvent(String evnt)
        {
            this.evnt = evnt;
        }

        public Dictionary<string, string> getData()
        {
            return data;
        }

        public void setData(Dictionary<string, string> data)
        {
            this.data = data;
        }

        public string getHiqUrl()
        {
            return hiqUrl;
        }

        public void setHiqUrl(string hiqUrl)
        {
            this.hiqUrl = hiqUrl;
        }

        public string getQualityUrl()
        {
            return qualityUrl;
        }

        public void setQualityUrl(string qualityUrl)
        {
            this.qualityUrl = qualityUrl;
        }

        public void setVirtualUrl(string url)
        {
            virtualUrl = url;
        }

        public string getVirtualUrl()
        {
            return virtualUrl;
        }

        public string getVirtualProvider()
        {
            return virtualProvider;
        }

        public void setVirtualProvider(string virtualProvider)
        {
            this.virtualProvider = virtualProvider;
        }

    }
}
