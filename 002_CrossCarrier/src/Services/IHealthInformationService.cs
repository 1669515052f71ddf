/*
 * Lists lead promotions as health information, and sends an interaction with one through
 * UpdateHealthInformation, which returns the extended interaction type.
 */
using CrossCarrier.Model;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
    public interface IHealthInformationService
    {
        Task<ServiceResponse<List<LeadPromotion>>> GetHealthInformation(CancellationToken cToken);
        Task<ServiceResponse<LeadInteractionExtendedType>> UpdateHealthInformation(CancellationToken cToken, UpdateLeadPromotionObject healthObj);   
    }
}
