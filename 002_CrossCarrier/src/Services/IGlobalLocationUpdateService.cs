/*
 * Sends a device location along with the person's name, birth date, employee id and device id.
 */
using CrossCarrier.Model;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IGlobalLocationUpdateService
	{
        Task<ServiceResponse<string>> SendLocationUpdates(CancellationToken cToken, string firstName, string lastName, string dateOfBirth, string employeeId, string deviceId, double latitude, double longitude); 
	}
}
