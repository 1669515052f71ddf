using System.Collections.Generic;

namespace CrossCarrier.Model.Configuration
{
	public class ConfigurationFeature
	{
		public string Name { get; set; }
		public string Value { get; set; }
		public string Description { get; set; }
		public bool HasFilter { get; set; }
		public string SearchKey { get; set; }
		public List<ConfigurationFeature> Features { get; set; }
	}
}
