/*
 * Personas grouped by configuration, numbered 0 to 15 in declaration order, so inserting a member
 * shifts every later value.
 */
namespace CrossCarrier.Enums
{
	public enum PersonaType
	{
		//GE Personas
		GEPersona1a,
		GEPersona1b,
		GEPersona2a,
		GEPersona2b,
		GEPersona3a,
		GEPersona3b,
		GEPersona4a,
		GEPersona4b,
		GEPersona5a,
		GEPersona5b,

		//CandS Personas
		CAndSPersona,
		CAndSPersona1,
		CAndSPersona2,
		CAndSPersona3,

		//EandI Personas
		EAndIPersona1,
        Global
	}
}
