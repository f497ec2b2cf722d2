/*
 * Applies a ducking gain to the audio passing through this object's filter and does nothing else
 * to it. duck starts a linear fall to a level set by the priority difference, a hold lasting the
 * incoming package's length in frames, then a linear rise back to 1. Frames are counted in this
 * component's own sampleCount, so duckingOut is measured against its own filter callbacks.
 */
using UnityEngine;

public class Ducker : MonoBehaviour {
    public bool DEBUG = false;

    private uint duckingOut;
    private float duckingInFactor, duckingOutFactor;
    private float duckingGain;
    private float duckingSustain;

    public DUCKSTATE duckingState = DUCKSTATE.INACTIVE;

    private uint sampleCount = 0;

    /// <summary>
    /// The ducking gain advances once per frame and scales every channel of that frame.
    /// </summary>
    void OnAudioFilterRead(float[] data, int channels) {
        float ducking = 1f;
        for (int i = 0; i < data.Length; i++) {
            if (i % channels == 0) {
                ducking = doDucking(sampleCount);
                sampleCount++;
            }
            data[i] *= ducking;
        }
    }

    private float doDucking(uint count) {
        switch(duckingState) {
            case DUCKSTATE.GETS_DUCKED:
                if ((duckingGain -= duckingInFactor) <= duckingSustain) {
                    duckingGain = duckingSustain;
                    duckingState = DUCKSTATE.IS_DUCKED;
                }
                return duckingGain;
            case DUCKSTATE.IS_DUCKED:
                if (count >= duckingOut) {
                    duckingState = DUCKSTATE.GETS_UNDUCKED;
                }
                return duckingGain;
            case DUCKSTATE.GETS_UNDUCKED:
                if ((duckingGain += duckingOutFactor) >= 1) {
                    duckingGain = 1;
                    duckingState = DUCKSTATE.INACTIVE;
                    
                }
                return duckingGain;
            default:
                return 1.0f;
        }
    }

    public void duck(SoundPackage inPackage, int prio) {
        // prio is the caller's own priority; only a higher inPackage.duckPrio ducks, and a new
        // request is ignored until the previous curve has finished.
        if (duckingState == DUCKSTATE.INACTIVE && prio < inPackage.duckPrio) {

            Envelope tempEnv = inPackage.envelope;
            float duckTime = inPackage.length;

            duckingOut = sampleCount + (uint)duckTime;
            // Priorities 1 and 4 give 0.7; the fall then takes 0.3/attack per frame.
            duckingSustain = 1f - 0.1f * Mathf.Abs(prio - inPackage.duckPrio);
            if (duckingSustain < 0f) duckingSustain = 0f;
            duckingInFactor = (1f-duckingSustain) / tempEnv.attack;
            duckingOutFactor = (1f - duckingSustain) / tempEnv.release;

            duckingGain = 1;
            duckingState = DUCKSTATE.GETS_DUCKED;
        }
    }
}
