/*
 * Result that carries two algorithm strings, one for the response and one for a restart; it sets
 * no extra defaults.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApResultDynamicTransfer : ApResultBase
    {        
        public string response_algorithm { get; set; }
        public string response_restart_algorithm { get; set; }

        public ApResultDynamicTransfer() : base()
        {
            
        }
    }
}
