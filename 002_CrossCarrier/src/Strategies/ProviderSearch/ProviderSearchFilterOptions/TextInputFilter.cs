/*
 * A free-text filter option. The constructor stores the title, placeholder, key and local flag and
 * marks the type TextInput. The key is reported no matter what has been typed, and the code is the
 * raw inputText, which subclasses also use for local matching. FilterProviders passes the list
 * through unchanged.
 */
using System.Collections.Generic;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    public class TextInputFilter : BaseProviderFilterOption
    {
        public string placeholder { get; set; }
        public TextInputFilter(string optionTitle, string placeholderText = "", string filterKey = "", bool isLocal = false)
        {
            this.isLocal = isLocal;
            this.optionTitle = optionTitle;
            placeholder = placeholderText;
            this.filterKey = filterKey;
            optionType = Model.ProviderFilterOptionType.TextInput;
        }

        public override List<Model.ProviderSearch> FilterProviders(List<Model.ProviderSearch> providers)
        {
            return providers;
        }
        public override string GetFilterKey()
        {
            return filterKey;
        }
        /// <summary>
        /// Returns inputText exactly as it is, including null or empty when nothing was typed.
        /// </summary>
        public override string GetFilterCode()
        {
            return inputText;
        }
    }
}
