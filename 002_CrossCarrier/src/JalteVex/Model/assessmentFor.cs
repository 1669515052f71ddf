#region Header
#region
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
#endregion
#endregion
#region namespace

namespace CrossCarrier.JalteVex.Model
{
	#region
	/*Enums for assessment */
	#endregion
	public enum assessmentFor
	{
		#region
		/* Property for assessment for oneself */
		#endregion
		myself,

		#region
		/* Property for assessment for other value */
		#endregion
		other
	}
}
#endregion
