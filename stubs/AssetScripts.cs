// Stand-in for asset-store scripts that the game only finds and switches on or off: VehicleControl, Way_Points, SmoothFollowCSharp, SimpleSmoothFollow.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
}

public class Way_Points : MonoBehaviour
{
}

public class SmoothFollowCSharp : MonoBehaviour
{
}

public class SimpleSmoothFollow : MonoBehaviour
{
}
