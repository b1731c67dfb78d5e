using UnityEngine;

namespace EVP
{
    /// <summary>
    /// Per-wheel effect state kept between frames; a value of -1 marks marks or particles as
    /// inactive.
    /// </summary>
    public class TireFxData
    {
        // tire marks
        public TireMarksRenderer lastRenderer;	// renderer used in last marks emission
        public int lastMarksIndex = -1;			// index of the last generated marks (-1: none, marks broken)	
        public float marksDelta = 0f;			// contact point travel distance

        // particles
        public TireParticleEmitter lastEmitter;
        public float lastParticleTime = -1f;        // -1: stopped

        // Drift
        public float slipTime = 0f;
    }

}
