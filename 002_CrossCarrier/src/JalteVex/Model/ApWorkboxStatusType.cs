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
	/*Enums for apWorkboxStatusType */
	#endregion
	public enum ApWorkboxStatusType
	{
		#region
		/* Property for in progress work box status type */
		#endregion
		IN_PROGRESS,

		#region
		/* Property for validation error work box status type*/
		#endregion
		VALIDATION_ERRORS,

		#region
		/* Property for complete work box status type */
		#endregion
		COMPLETE,

		#region
		/* Property for summary work box status type */
		#endregion
		SUMMARY
	}
}
#endregion
