using UnityEngine;

public class GameStateChanged : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Sends the event once when the object starts; the main camera must carry an
        // EventDispatcher.
        syvefen.EventDispatcher eventDispatcher = Camera.main.GetComponent<syvefen.EventDispatcher>();
        eventDispatcher.sendEvent(new syvefen.PLAYER_BREAk_INPUT(this.gameObject, float.MinValue));
    }

    // Update is called once per frame
    void Update() {

    }
}
