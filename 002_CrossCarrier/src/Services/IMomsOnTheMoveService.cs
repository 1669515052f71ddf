/*
 * Order operations: fetch one order's detail by order number, list the order history, and submit a
 * new order as a MOMOrderDetail, the same type GetOrderDetail returns.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IMomsOnTheMoveService
    {
        Task<ServiceResponse<MOMOrderDetail>> GetOrderDetail(string orderNumber, CancellationToken cToken);
        Task<ServiceResponse<List<EachOrder>>> GetOrderHistory(CancellationToken cToken);
        Task<ServiceResponse<MOMOrderConfirmation>> PostNewOrder(MOMOrderDetail momNewOrder, CancellationToken cToken);
    }
}
