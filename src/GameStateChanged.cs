using UnityEngine;

public class GameStateChanged : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Sends the event once when the object starts; the main camera must carry an
        // EventDispatcher.
        syvefen.EventDispatcher letter = Camera.main.GetComponent<syvefen.EventDispatcher>();
        letter.sendEvent(new syvefen.PLAYER_BREAk_INPUT(this.gameObject, float.MinValue));
    }

    // Update is called once per frame
    void Update() {

    }
}
