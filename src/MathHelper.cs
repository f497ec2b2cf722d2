/*
 * Private float helpers that combine an amplitude with the sine of four times x.
 */
using UnityEngine;

public class MathHelper
{
    private static float factorAmplimute(float x){
         return -1 * Mathf.Pow(x, 0) + 4;
    }
    private static float phaseDamping(float x, float phase){
        return Mathf.Sin(phase*x);
    }
    private static float dampedAmplitude(float x){
        // Mathf.Pow(x, 0) is 1, so amp is 3 for any x and the result is 3 * sin(4x).
        float amp = factorAmplimute(x);
        if(amp < 0f){
            return 0f;
        } else {
            return amp * phaseDamping(x,4f);
        }
    }
}
