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
	/*Enums for apCategoryType */
	#endregion
	public enum ApCategoryType
	{
		#region
		/* Property for common category type */
		#endregion
		COMMON,

		#region
		/* Property for search category type */
		#endregion
		SEARCH
	}
}
#endregion
