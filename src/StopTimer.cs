/*
 * Subscribes to won and lost events from the main camera's EventDispatcher. After tranTime it
 * shows a victory or defeat screen over a background that fades in. A loss cancels any pending
 * victory, and a pending loss stops a later win from being scheduled. An already active background
 * keeps a second screen from appearing.
 */
using UnityEngine;
using syvefen;



public class StopTimer : MonoBehaviour {
		public float tranTime;
	
		public Sprite victoryScreenName;
		public GameObject victoryScreen;
		public GameObject lostScreen;

		private EventDispatcher eventDispatcher;
		public GameObject background;
		private GAME_WON gWon;
		public bool lastInArea = false;

		// Use this for initialization
		void Start () {
				eventDispatcher = Camera.main.GetComponent<EventDispatcher>();
				eventDispatcher.getGAMESTATE_Dispatcher().subscribeLost(gameObject);
				eventDispatcher.getGAMESTATE_Dispatcher().subscribeWon(gameObject);
		}
	
		public void onWon(GAME_WON gEvent) {
				gWon = gEvent;
				if(!IsInvoking("lostStart"))
				Invoke("stopStart", tranTime);
		}
		
		public void onLost(GAME_LOST gEvent) {
				if(!IsInvoking("lostStart")){
						CancelInvoke ();
						Invoke ("lostStart", tranTime );
				}
		}

		private void lostStart() {
				if(background.activeSelf) return;

		elsarex.MoveToSceneParent.moveToScene(	Instantiate (lostScreen) as GameObject);
				background.SetActive (true);

				background.GetComponent<SimpleFade> ().startFadeIn (0.78431372549019607843137254901961f);
		}

	private void stopStart ()
		{
				if(background.activeSelf) return;
				GameObject go = Instantiate (victoryScreen) as GameObject;
				go.GetComponent<VictoryScreen> ().setSprite (victoryScreenName);
				// life is read from the stored won event, so onWon must have run before stopStart.
				go.GetComponent<VictoryScreen> ().life = gWon.life;
				go.GetComponent<VictoryScreen> ().lastInArea = lastInArea;
			elsarex.MoveToSceneParent.moveToScene(			go);
				background.SetActive (true);
				background.GetComponent<SimpleFade> ().startFadeIn (1f);
		}
}
