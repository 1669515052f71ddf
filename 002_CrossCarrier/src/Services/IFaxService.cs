using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
	/// <summary>
	/// Inteface for Fax service.
	/// </summary>
	public interface IFaxService
	{
		/// <summary>
		/// Send fax asynchronous.
		/// </summary>
		/// <returns>The fax asynchronous.</returns>
		/// <param name="cToken">Cancelation Token.</param>
		/// <param name="cardType">Type of Card. e.g. Front, Back</param>
		/// <param name="depSeqNo">Dependent Sequence Number.</param>
		/// <param name="faxNumber">Fax number associate with Agent Name</param>
		Task<ServiceResponse<string>> SendFax(CancellationToken cToken, string cardType, string depSeqNo, string faxNumber);
	}
}
