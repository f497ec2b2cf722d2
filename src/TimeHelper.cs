/*
 * Static helpers that set Unity's global Time.timeScale: 0 freezes scaled time and 1 restores it.
 */
using UnityEngine;

public class TimeHelper
{
    public static void stopTime()
    {
        Time.timeScale = 0f;
    }

    public static void normalTime()
    {
        Time.timeScale = 1f;
    }

    public static void setTimeScale(float scale)
    {
        Time.timeScale = scale;
    }
}
