/*IMPORTANT NOTE
* Make sure that the Enums arranged properly [order of statuses as below per UX]
* DO NOT change the order of the Enum
*/
using System;

namespace CrossCarrier.Enums
{
	/// <summary>
	/// Enums compare by value, so sorting on StatusType sorts in declaration order.
	/// </summary>
	public enum StatusType
	{
		Payable, //0
		Paid, //1
		Pending, //2
        P //3
	}
}
