/*
 * Models the preference-alert reply and its items. The items getter returns a reordered list on
 * every read. It sorts the backing _items by type, writes that sorted list back into _items, then
 * moves the last entry of type "GP" to the end unless it already sits at index 2. A null or empty
 * list reads as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CrossCarrier.Model
{
    public class PreferenceManagementAlertResponse
    {
        public List<PreferenceManagementAlertItem> _items;
        public PreferenceManagementAlertResponse()
        {

        }
        public List<PreferenceManagementAlertItem> items
        {
            get
            {
                if(_items != null && _items.Count > 0)
                {
                    _items = _items.OrderBy(x => x.type).ToList();
                    var indexKeep = 0;
                    for (int i = 0; i < _items.Count; i++) {
                        if (_items [i].type == "GP") {
                            indexKeep = i;
                        }
					}
                    if (_items.Count > 1 && indexKeep != 2) {
                        var removedItem = _items [indexKeep];
                        _items.Remove(removedItem);
                        _items.Add(removedItem);
					}
                    return _items;
                }
                return null;
            }
            set
            {
                _items = value;
            }
        }
        public string status {get;set;}
    }

    public class PreferenceManagementAlertItem
    {
        private string _name;
        public string type { get; set; }
        public string description { get; set; }
        public string name
        { 
            get
            {
                // Each read swaps underscores for spaces; the raw value stays in _name.
                return _name.Replace("_", " ");
            }
            set 
            {
                _name = value;
            }
        }
        /// <summary>
        /// Set when the item is constructed, including during deserialization; a payload key of the
        /// same name overwrites it.
        /// </summary>
        public DateTime timetamp = DateTime.Now;

    }
}
