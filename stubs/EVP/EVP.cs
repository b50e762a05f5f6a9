// Stand-in for the EVP vehicle physics package; not its code.
// The camera's targets and the driving input behaviour, which the game switches on and off.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public Transform targetFixedPosition;
    }

    public class VehicleStandardInput : MonoBehaviour
    {
    }
}
