// Stand-in for the waypoint-path package's mover (SWS.splineMove): a behaviour that is switched on and
// off; no path is followed here.
namespace SWS
{
    public class splineMove : UnityEngine.MonoBehaviour { }
}
