using UnityEngine;

/// <summary>
/// Calls fadeOut once, livingTimer seconds after it is set, unaffected by timeScale.
/// </summary>
public class FadeOutAfter : MonoBehaviour {
    public float livingTimer;
    public float livingTime = 5.0f;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (livingTimer > 0.0f) {
            livingTimer -= Time.unscaledDeltaTime;
            if (livingTimer <= 0.0f) {
                livingTimer = 0.0f;
                GetComponent<FadeInUnScaled>().fadeOut();
            }
        }
    }
}
