/*
 * Groups nine GUID-format identifiers as string constants: three named for date, time and
 * date-time questions, and six for units from years down to seconds. Because each is const, its
 * value is compiled into every caller.
 */
namespace CrossCarrier.Constants
{
	public static class AskMayoConstants
	{
		public const string AskMayoDateQuestion = "2b032a78-d701-4918-872b-33c2a6ec7b52";
		public const string AskMayoTimeQuestion = "47176084-d8a4-4d06-b4cc-bad48f5d439d";
		public const string AskMayoDateTimeQuestion = "51f4a839-bc6f-42f3-b715-86c91e51a83d";
		public const string AskMayoDays = "9dd46a68-9441-4db1-8381-cd8d164ef189";
		public const string AskMayoMonths = "ad76f288-e107-43ab-9515-41aa0f0c13a2";
		public const string AskMayoYears = "514a662e-07e7-4975-88a8-8c145dc2cb67";
		public const string AskMayoHours = "b4413951-c793-4eb6-b2c1-e402a3a4e0aa";
		public const string AskMayoMinutes = "16983cbd-498e-4f57-8071-1480764538a2";
		public const string AskMayoSeconds = "2caa4e72-8f49-4100-b272-912fa26101d5";
	}
}
