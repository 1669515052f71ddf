/*
 * Returns the contact-us configuration entries for the given ConfigurationMode; the call can be
 * cancelled through the token.
 */
using CrossCarrier.Enums;
using CrossCarrier.Model;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IContactUsService
	{
		Task<ServiceResponse<List<ContactUsConfiguration>>> GetContactUsConfiguration(ConfigurationMode type, CancellationToken cToken);
	}
}
