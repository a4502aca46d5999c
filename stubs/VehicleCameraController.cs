// Stand-in for the vehicle-physics package's camera (EVP.VehicleCameraController): the settings that
// the game sets, kept as plain fields. The main camera's moves are SmoothFollow's work here.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public Transform targetFixedPosition;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();
        public OrbitSettings orbitSettings = new OrbitSettings();

        public class SmoothFollowSettings
        {
            public float distance, height;
        }

        public class OrbitSettings
        {
            public float distance;
        }
    }
}
