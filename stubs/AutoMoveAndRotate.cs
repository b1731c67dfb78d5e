// Stands in for the standard assets' AutoMoveAndRotate: moves its object at a steady speed while enabled.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
        public Vector3 moveUnitsPerSecond;

        void Update()
        {
            transform.position += moveUnitsPerSecond * Time.deltaTime;
        }

        internal override string Describe()
        {
            return enabled ? "auto-move" : null;
        }
    }
}
