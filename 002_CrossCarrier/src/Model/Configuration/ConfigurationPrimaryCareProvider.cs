namespace CrossCarrier.Model.Configuration
{
	public class ConfigurationPrimaryCareProvider
	{
		public string Specialty { get; set; }
		public string Phone { get; set; }
		public string Firstname { get; set; }
		public string Lastname { get; set; }
		public Address Address { get; set; }

		// The doctor's name as "First Last" (C&S dashboard and gaps-in-care screens).
		public string DisplayFirstNameFirst()
		{
			return ((Firstname ?? string.Empty) + " " + (Lastname ?? string.Empty)).Trim();
		}
	}
}
