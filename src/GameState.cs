/*
 * Subscribes to pause events through the EventDispatcher on the main camera and, on each one,
 * shows or hides the pause panel, fades the background and stops or restores time.
 */
using UnityEngine;
using syvefen;

public class GameState : MonoBehaviour {

	EventDispatcher eventDispatcher;
	public GameObject pause, lost, won, backGround;

	// Use this for initialization
	void Start () {
		eventDispatcher = Camera.main.GetComponent<EventDispatcher>();
		eventDispatcher.getGAMESTATE_Dispatcher().subscribePause(gameObject);
	}
	
	public void onPaused(GAME_PAUSED gEvent){
		if (gEvent.pauseIt){
			pause.SetActive(gEvent.pauseIt);
			backGround.SetActive(gEvent.pauseIt);
			backGround.GetComponent<SimpleFade>().startFadeIn(200f/255f);
			TimeHelper.stopTime();
		}
		else{
			// Unpausing only fades the background out and leaves it active.
			pause.SetActive(gEvent.pauseIt);
			backGround.GetComponent<SimpleFade>().startFadeOut();
			TimeHelper.normalTime();
		}
		
	}
}
