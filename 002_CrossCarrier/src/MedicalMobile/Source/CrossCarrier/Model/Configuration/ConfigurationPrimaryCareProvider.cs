namespace CrossCarrier.Model.Configuration
{
	public class ConfigurationPrimaryCareProvider
	{
		public string Specialty { get; set; }
		public string Phone { get; set; }
	}
}
