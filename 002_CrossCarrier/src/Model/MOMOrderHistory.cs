/*
 * Summary rows of past orders that can be sorted by order date, for example with List.Sort on the
 * orders list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    public class EachOrder : IComparable<EachOrder>
    {
        [JsonProperty(PropertyName = "memberName")]
        public string memberName { get; set; }
        [JsonProperty(PropertyName = "memberPhone")]
        public string memberPhone { get; set; }
        [JsonProperty(PropertyName = "orderStatus")]
        public string orderStatus { get; set; }
        [JsonProperty(PropertyName = "orderDate")]
        public string orderDate { get; set; }
        [JsonProperty(PropertyName = "orderNumber")]
        public string orderNumber { get; set; }

        /// <summary>
        /// Parses both orderDate strings with DateTime.Parse under the current culture and compares
        /// them, which gives ascending date order. Any exception, such as an unparsable or null
        /// date or a null obj, makes the pair compare as equal. A sort still completes, but such
        /// rows end up in no defined position.
        /// </summary>
        public int CompareTo(EachOrder obj)
        {
            int result;
            try
            {
                DateTime firstDate = DateTime.Parse(this.orderDate);
                DateTime secondDate = DateTime.Parse(obj.orderDate);
                result = firstDate.CompareTo(secondDate);
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }
    }

    public class MOMOrderHistory
    {
        [JsonProperty(PropertyName = "orders")]
        public List<EachOrder> orders { get; set; }
    }
}
