using UnityEngine;

/// <summary>
/// Adds CheatInDemo to the main camera once a game-won event arrives.
/// </summary>
public class LastLVLOfArea0 : MonoBehaviour {

    syvefen.EventDispatcher eventDispatcher;

	// Use this for initialization
	void Start () {
        eventDispatcher = Camera.main.GetComponent<syvefen.EventDispatcher>();
        // Subscribes to won events; onWon is the handler.
        eventDispatcher.getGAMESTATE_Dispatcher().subscribeWon(gameObject);
	}

    public void onWon(syvefen.GAME_WON gEvent)
    {
        Camera.main.gameObject.AddComponent<CheatInDemo>();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
