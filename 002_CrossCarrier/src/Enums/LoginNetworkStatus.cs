/*
 * Network reachability at login: none, carrier data or Wi-Fi.
 */
namespace CrossCarrier.Enums
{
    public enum LoginNetworkStatus
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaWiFiNetwork
    }
}
