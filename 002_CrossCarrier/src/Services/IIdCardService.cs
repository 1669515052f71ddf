using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
	/// <summary>
	/// Interface Id card service.
	/// </summary>
	public interface IIdCardService
	{
		/// <summary>
		/// Get the id cards asynchronous.
		/// </summary>
		/// <returns>The id cards asynchronous.</returns>
		/// <param name="cToken">Cancellation Token.</param>
		Task<ServiceResponse<IdCardRootObject>> GetIdCards(CancellationToken cToken);
		/// <summary>
		/// cardType is a string, not CardType, and familyCard is a flag separate from the dependent
		/// number.
		/// </summary>
		Task<ServiceResponse<List<IdCard>>> GetIdCardImages(string dependentSequenceNumber, string cardType, bool familyCard, CancellationToken cToken);
	}
}
