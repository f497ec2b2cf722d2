/*
 * Static checks of a position's y against fixed limits of 2 and -2. over and under return false
 * for any input.
 */
using UnityEngine;

internal class RangeHelper
{
        public static float maxPos = 2f;
        public static float minPos = -2f;

        public static bool over (Vector3 pos)
        {
                return false;
        }

        public static bool under (Vector3 pos)
        {
                return false;
        }

        /// <summary>
        /// True when y lies strictly within tolerance of maxPos. With tolerance 0.1, y 1.95 counts
        /// and y 1.8 does not.
        /// </summary>
        public static bool onTop (Vector3 pos, float tolerance)
        {
                if (Mathf.Abs (pos.y - maxPos) < tolerance) {
                        return true;
                }

                return false;
        }

        public static bool onBottom (Vector3 pos, float tolerance)
        {
                if (Mathf.Abs (pos.y - minPos) < tolerance) {
                        return true;
                }
                return false;
        }
}
