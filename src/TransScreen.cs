/*
 * Replays the screen by deactivating and reactivating its object, which reruns OnDisable and
 * OnEnable on its components.
 */
using UnityEngine;

public class TransScreen : MonoBehaviour {

	public void trans()
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
