// Stand-in for Unity's standard-assets camera script (UnityStandardAssets.Utility.SmoothFollow): each
// frame it puts its object distance behind and height above its target, looking at it.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10;
        public float height = 5;

        void Update()
        {
            if (target == null) return;
            transform.position = target.position - target.forward * distance + Vector3.up * height;
            transform.LookAt(target);
        }
    }
}
