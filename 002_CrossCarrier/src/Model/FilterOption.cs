/*
 * Holds one filter choice in private fields reached through get and set methods instead of
 * properties. The constructor fills code, displayName, and id, and leaves name and description
 * null until setName and setdescription are called. The fields are private with no JsonProperty
 * attributes, so Newtonsoft.Json doesn't map them through its default rules. SearchOptionItem
 * carries the same five values as public JSON properties.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CrossCarrier.Model
{
    public class FilterOption
    {
        private String code;
        private String displayName;
        private String id;
        private String description;
        private String name;

        public String getName()
        {
            return name;
        }

        /// <summary>
        /// Assigns the argument to name, whatever the parameter is called.
        /// </summary>
        public void setName(String id)
        {
            this.name = id;
        }

        public String getDescription()
        {
            return description;
        }

        /// <summary>
        /// Assigns the argument to description.
        /// </summary>
        public void setdescription(String id)
        {
            this.description = id;
        }

        public String getId()
        {
            return id;
        }

        public void setId(String id)
        {
            this.id = id;
        }

        public String getCode()
        {
            return code;
        }

        public void setCode(String code)
        {
            this.code = code;
        }

        public String getDisplayName()
        {
            return displayName;
        }

        public void setDisplayName(String displayName)
        {
            this.displayName = displayName;
        }

        /// <summary>
        /// Only code, displayName, and id are set here.
        /// </summary>
        public FilterOption(String code,
                     String displayName,
                     String id)
        {
            this.code = code;
            this.displayName = displayName;
            this.id = id;
        }

        static readonly long serialVersionUID = 3850772804469410254L;
    }
}
