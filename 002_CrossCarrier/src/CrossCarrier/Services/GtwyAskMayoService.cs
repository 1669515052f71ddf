namespace CrossCarrier.Services
{
    /// <summary>
    /// The symptom checker under its other name: the gateway calls of GtwyJalteVexService (IAskMayoService asks the same members).
    /// </summary>
    public class GtwyAskMayoService : GtwyJalteVexService, IAskMayoService
    {
    }
}
