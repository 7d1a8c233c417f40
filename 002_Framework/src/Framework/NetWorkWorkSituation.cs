/*
 * Network reachability: none, carrier data, or local area network, valued zero to two.
 */
namespace Framework
{
    public enum NetworkWorkSituation
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLoaclAreaNetwork = 2,
    }
}
