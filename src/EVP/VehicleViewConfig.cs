using UnityEngine;

namespace EVP
{
    /// <summary>
    /// Per-vehicle camera view settings; values are only stored here. Heights and distances are
    /// measured from lookAtPoint.
    /// </summary>
    public class VehicleViewConfig : MonoBehaviour
    {
        public Transform lookAtPoint;	// reference for the position where the camera should look at
        public Transform driverView;	// position of the driver viewpoint
        public float viewMinHeight;		// min view Y from base point (avoid "X degrees pitch" when moving up)
        public float viewDistance = 10f;	// distance to the lookAtPoint (go back from base point)
        public float viewHeight = 3.5f;	// add height to the lookAtPoint
        public float viewDamping = 3f;	// ease into the destination (if 0: instantiaous change)
        public float viewMinDistance = 3.8f;	// minimum distance to the lookAtPoint
    }
}
