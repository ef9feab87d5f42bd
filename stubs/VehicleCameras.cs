// Stand-ins for the vehicle physics and camera side of the engine (Realistic Car Controller's car
// and camera, Standard Assets' SmoothFollow, a mouse orbit camera): they keep what the scripts set
// on them; no physics or rendering is written.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
    }
}

public class DragMouseOrbit : MonoBehaviour
{
    public Transform target;
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject car)
    {
        playerCar = car;
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
}
