namespace CrossCarrier.Model
{
    /// <summary>
    /// A member plan detail of the coverage (the mock data gives an empty list of them).
    /// </summary>
    public class CoverageMPD
    {
    }
}
