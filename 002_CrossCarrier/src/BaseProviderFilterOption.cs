/*
 * Holds the state of one provider search filter control: its title, checkbox, text input, spinner
 * choices and filter key/code. Subclasses can override virtual hooks to replace the spinner
 * choices or narrow a provider list.
 */
using CrossCarrier.Model;
using System.Collections.Generic;

namespace CrossCarrier
{
	public class BaseProviderFilterOption
	{
		public bool isLocal { get; set; }
		public ProviderFilterOptionType optionType { get; set; }
		public string optionTitle { get; set; }
		public bool isChecked { get; set; }
		public bool isEnabled = true;
		public string inputText { get; set; }
		public List<string> spinnerOptions {get; set; }
		public int selectedSpinnerIndex;
		public bool unavailable;
		public string filterKey { get; set; }
		public string filterCode { get; set; }
		public List<string> filterCodes { get; set; }
		public BaseProviderFilterOption ()
		{
		}

		public virtual void SetFilterOptions(List<string> options)
		{
			spinnerOptions = options;
		}

		/// <summary>
		/// The base version filters nothing and returns the same list instance, so an option that
		/// does not override this leaves search results untouched.
		/// </summary>
		public virtual List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
		{
			return providers;
		}

		public string GetOptionTitle()
		{
			return optionTitle;
		}

		public virtual string GetFilterKey()
		{
			return filterKey;
		}

		public virtual string GetFilterCode()
		{
			return filterCode;
		}
	}
}
