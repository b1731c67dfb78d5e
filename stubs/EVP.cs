// Stands in for the vehicle physics asset: a plain car driven by the touch keys, a body pause and the tyre effect types.
using UnityEngine;

namespace EVP
{
    /// <summary>
    /// Reads "Race", "steer", "Break" and "Boost" from PlayerPrefs each physics step: throttle pushes along the
    /// heading up to topSpeed, brake slows, steer turns the car and its velocity, boost doubles both; other pushes stay in the velocity.
    /// </summary>
    public class VehicleController : MonoBehaviour
    {
        public float antiRoll = 0.5f, acceleration = 10, topSpeed = 20, turnSpeed = 40;

        void FixedUpdate()
        {
            Rigidbody body = GetComponent<Rigidbody>();
            float boost = PlayerPrefs.GetFloat("Boost") > 0 ? 2 : 1, race = PlayerPrefs.GetFloat("Race");
            Quaternion turn = Quaternion.Euler(0, PlayerPrefs.GetFloat("steer") * turnSpeed * Time.deltaTime, 0);
            transform.localRotation = turn * transform.localRotation;
            body.velocity = turn * body.velocity;
            Vector3 heading = transform.rotation * Vector3.forward;
            float speed = Vector3.Dot(body.velocity, heading);
            if (race * speed < topSpeed * boost) body.velocity += heading * (race * acceleration * boost * Time.deltaTime);
            if (PlayerPrefs.GetFloat("Break") > 0) body.velocity -= heading * (speed * Mathf.Clamp(3 * Time.deltaTime, 0, 1));
        }

        internal override string Describe()
        {
            return "antiRoll " + antiRoll;
        }
    }

    public class RigidbodyPause : MonoBehaviour
    {
        public bool pause;

        void FixedUpdate()
        {
            if (pause) GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }

    public class TireMarksRenderer : MonoBehaviour
    {
    }

    public class TireParticleEmitter : MonoBehaviour
    {
    }
}
