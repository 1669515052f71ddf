/*
 * Downloads the access codes as a raw stream wrapped in a service response.
 */
using System.Threading.Tasks;
using CrossCarrier.Model;
using System.IO;

namespace CrossCarrier.Services
{
	public interface IATTIntlAccessCodesService
	{
       Task<ServiceResponse<Stream>> DownloadCodes();
	}
}
