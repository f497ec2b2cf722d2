/*
 * Destroys the object assigned to trans after each level load, if one is set.
 */
using UnityEngine;

public class LevelLoaded : MonoBehaviour
{
    public GameObject trans;

    void OnLevelWasLoaded(int level)
    {
        if (trans != null)
            Destroy(trans);
    }
}
