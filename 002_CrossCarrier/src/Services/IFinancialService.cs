/*
 * Fetches financial accounts, with a separate iOS variant that returns the same response type.
 */
using CrossCarrier.Model;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IFinancialService
	{
		Task<ServiceResponse<FinancialAccountsResponse>> GetAccounts();
        Task<ServiceResponse<FinancialAccountsResponse>> GetAccountsForiOS();
	}
}
