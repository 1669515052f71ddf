/*
 * Looks up pills by imprint, color id and shape id, with a maxResults limit, returning PillInfo
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IPillInfoService
    {
        Task<ServiceResponse<List<PillInfo>>> GetPillInfo(CancellationToken cToken, string imprintSideOne, String colorId, String shapeId, int maxResults);
    }
}
