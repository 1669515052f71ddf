/*
 * Account kinds. Several members are aliases that share a value, and FSADC serializes as "FSA DC".
 */
using System.Runtime.Serialization;

namespace CrossCarrier.Enums
{
	public enum AccountType
	{
		FSA,
		HRA,
		HSA,
		EV1,
		[EnumMember(Value="FSA DC")] FSADC,
		HIA,
		RRA,
		LPFSA,
		FlexibleSpendingAccount = FSA,
		HealthReimbursementArrangement = HRA,
		HealthSavingsAccount = HSA,
		HraGeneric = HRA,
		HsaGeneric = HSA,
		/// <summary>
		/// LPFSA is 7, so this member is 8 and the next is 9.
		/// </summary>
		HealthSavingsAccount1 = LPFSA + 1,
		HealthAccount_1_30 = LPFSA + 2
	}
}
