using CrossCarrier.Enums;

namespace CrossCarrier.Model.Configuration
{
	public class ConfigurationStyle
	{
		public BrandType Brand { get; set; }
		public FaqType Faq { get; set; }
		public string DateFormat { get; set; }
	}
}
