// Stand-in for Realistic Car Controller, the vehicle plug-in from the asset store that no registry
// serves: the camera's follow target and the controller's steering-wheel switch. Nothing drives.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool steeringWheelControl;
}
