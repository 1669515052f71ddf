/*
 * Fetches step counts for one day or for one month. Day, month and year are passed as separate
 * strings, not as a date.
 */
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IMotionService 
    {
        Task<ServiceResponse<MotionDailyStepsResponse>> GetMotionDailyStepsInfo(string day, string month, string year, CancellationToken cToken);
        Task<ServiceResponse<MotionMonthlyStepsResponse>> GetMotionMonthlyStepsInfo(string month, string year, CancellationToken cToken);
    }
}
