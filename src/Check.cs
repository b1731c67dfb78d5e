/*
 * Tells the parent ClampCar that the car is out of view once this mesh has stayed unrendered for
 * seven seconds.
 */
using UnityEngine;

public class Check : MonoBehaviour {

    void FixedUpdate()
    {

        // Becoming visible cancels every pending NotRendering call.
        if (GetComponent<MeshRenderer>().isVisible)
        {
            CancelInvoke("NotRendering");

        }
        else
        {
            // A new call is scheduled on each unseen physics step, and OutOfView ignores the
            // repeats.
            Invoke("NotRendering", 7f);
           
        }
    }

    void NotRendering()
    {
        transform.parent.GetComponent<ClampCar>().OutOfView();
    }

}
