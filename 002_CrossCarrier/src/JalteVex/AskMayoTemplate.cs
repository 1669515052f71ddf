#region Header
#region
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
#endregion
#endregion
#region namespace

namespace CrossCarrier.JalteVex
{
	#region
	/* Defines Template values for COntent type */
	#endregion
	public enum AskMayoTemplate
	{
		#region
		/* Defines None Template */
		#endregion
		None,

		#region
		/* Defines SymptomList Template */
		#endregion
		SymptomList,

		#region
		/* Defines MemberSelection Template */
		#endregion
		MemberSelection,

		#region
		/* Defines AgeGenderSelection Template */
		#endregion
		AgeGenderSelection,

		#region
		/* Defines Standard Template */
		#endregion
		Standard,

		#region
		/* Defines StandardMCMA Template */
		#endregion
		StandardMCMA,

		#region
		/* Defines StandardMCMASet Template */
		#endregion
		StandardMCMASet,

		#region
		/* Defines StandardMCSA Template */
		#endregion
		StandardMCSA,

		#region
		/* Defines StandardMCSASet Template */
		#endregion
		StandardMCSASet,

		#region
		/* Defines StandardYesNo Template */
		#endregion
		StandardYesNo,

		#region
		/* Defines TableMCMA Template */
		#endregion
		TableMCMA,

		#region
		/* Defines TableMCSA Template */
		#endregion
		TableMCSA,

		#region
		/* Defines TableYesNo Template */
		#endregion
		TableYesNo,

		#region
		/* Defines Table Template */
		#endregion
		Table,

		#region
		/* Defines Form Template */
		#endregion
		Form,

		#region
		/* Defines FormQuestionText Template */
		#endregion
		FormQuestionText,

		#region
		/* Defines FormQuestionValue Template */
		#endregion
		FormQuestionValue,

		#region
		/* Defines HotSpot Template */
		#endregion
		HotSpot,

		#region
		/* Defines Message Template */
		#endregion
		Message,

		#region
		/* Defines QuestionText Template */
		#endregion
		QuestionText,

		#region
		/* Defines QuestionValue Template */
		#endregion
		QuestionValue,

		#region
		/* Defines Recommendation Template */
		#endregion
		Recommendation,

		#region
		/* Defines Report Template */
		#endregion
		Report,

		#region
		/* Defines Stop Template */
		#endregion
		Stop,
	}
}
#endregion
