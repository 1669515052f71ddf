#region Header
#region
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
#endregion
#endregion
#region namespace

namespace CrossCarrier.JalteVex
{
	#region
	/* Enum used defines Button Setup Names */
	#endregion
	public enum AskMayoButtonSetup
	{
		#region
		/* Defines StartOver Button Setup */
		#endregion
		StartOver = 0,

		#region
		/* Defines PreviousNext Button Setup */
		#endregion
		PreviousNext = 1,

		#region
		/* Defines StartOverNext Button Setup */
		#endregion
		StartOverNext = 2,
	}
}
#endregion
