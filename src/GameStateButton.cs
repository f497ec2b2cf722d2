/*
 * Turns a touch or click on a menu sprite into a game event: resume, retry, or a move to the title
 * or next level. It registers with the device input at zOrder, and touchBegan or mouseDown call
 * action only when the point lies inside the sprite bounds and the object is active. action fires
 * at most once per enable, sends the event, restores normal time for transitions, and for the map
 * and next exits stores the level score through won or notWon.
 */
using UnityEngine;

using GPInterface;

public class GameStateButton : MonoBehaviour,ITouchInput {

	private syvefen.EventDispatcher eventDispatcher;
	private Areas area;
	
	public float zOrder;
	public bool actionFired;
	public Action typeAction;

	public enum Action {
		RESUME,
		RETRY,
		MAP,
		MAPVICTORY,
		NEXT
	}
	
	// Use this for initialization
	void Start () {
		area = Camera.main.GetComponent<Areas>();
		
		eventDispatcher = Camera.main.GetComponent<syvefen.EventDispatcher>();
		
		elsarex.ComponentInstances.Instance.MDeviceInput.addTouchReceiver(this,this.zOrder);
	}
	
	void OnEnable() {
		// Re-arming on enable lets a pause or result screen that is hidden and shown again fire
		// once more.
		actionFired = false;
	}
	
	private void action() {
		
		if (actionFired) {
			//fired once idiot
			return;
		}
		
		switch (typeAction) {
			case Action.RESUME: 
							eventDispatcher.sendEvent( new syvefen.GAME_PAUSED(this.gameObject, false) );
							break;
			case Action.RETRY: 
							// Retry transitions to the level name held by the shared component
							// instances.
							eventDispatcher.sendEvent( new syvefen.GAME_TRANS(this.gameObject, elsarex.ComponentInstances.Instance.LevelLoaded) );
						 	TimeHelper.normalTime();
							break;
			case Action.MAP:  
							eventDispatcher.sendEvent( new syvefen.GAME_TRANS(this.gameObject, "title") );
							notWon();
							TimeHelper.normalTime();
							break;
			case Action.MAPVICTORY:
							eventDispatcher.sendEvent( new syvefen.GAME_TRANS(this.gameObject, "title") );
							won();
							TimeHelper.normalTime();
							break;
			case Action.NEXT:
							eventDispatcher.sendEvent( new syvefen.GAME_TRANS(this.gameObject, "next") );
							won();
							TimeHelper.normalTime();
							break;
		}
		
		SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "commit");
		
		actionFired = true;
	}

	/** write cached score */
	private void notWon() {
		// An unwon level writes a score of 0, which only replaces a stored score below 0.
		int life = 0;
		
		area = Camera.main.GetComponent<Areas>();
		
		Areas.Area currAreaSave = area.getCurrentArea();
		
		//save the score if better, just for the main levels
		if (currAreaSave == null) {
			// Without a current area there is no level record to update, so nothing is saved.
			return;
		}

		//if the level was unwon, cache only 0 score if better
		Levels.Level current = currAreaSave.levels.getCurrent();

		switch(current.selected) {
		case 0: current.score = current.score < life ? life : current.score;
			break;
		case Levels.Level.LEVEL_TYPE.SUB_LVL_1: current.challengeScore = current.challengeScore < life ? life : current.challengeScore;
			break;
		}
	}
	
	/** write down the highscore of the player
	 * */
	private void won() {
		// The score is the remaining life read from the PlayerLife on the object tagged wall.
		int life = GameObject.FindGameObjectWithTag("wall").GetComponent<PlayerLife>().life;
		area = Camera.main.GetComponent<Areas>();
		
		Levels.Level current = area.getCurrentArea().levels.getCurrent();

		switch(current.selected) {
			case 0: 
					//update the level director in hud
					Camera.main.GetComponent<Areas>().nextLvl();
					//save the score if better
					current.score = current.score < life ? life : current.score;
				break;
				
			// Challenge levels keep their own best score and advance the level index instead of
			// calling nextLvl.
			case Levels.Level.LEVEL_TYPE.SUB_LVL_1: 
					nextChallenging(area, life);
				break;
		}
	}

	public bool touchBegan(Vector3 touchPosition, int fingerID) {
		
		if (Utils.BoundaryCheck.checkBoundary(this.GetComponent<SpriteRenderer>().bounds, touchPosition) && this.gameObject.activeInHierarchy) {
			action();
			return true;
		}
		
		return false;		
	}
	
	private void nextArea(Areas area, int life) {
	}
	
	private void nextChallenging(Areas area, int life) {
		
		Levels currentArea = area.getCurrentArea().levels;
		
		//save to highscore
		Levels.Level current = currentArea.getCurrent();
		
		current.challengeScore = current.challengeScore < life ? life : current.challengeScore;

		//increment current indlvl - if it is not the last in this area
		if (currentArea.current != currentArea.getLastIndex()) {
			// The index stops at the last level of the area, so repeated challenge wins never step
			// past it.
			currentArea.current++;
		}
	}

	public bool touchMove(Vector3 touchPosition, int fingerID) {
		// Move and end events report handled while the button is active, so they are consumed
		// without acting.
		return 	this.gameObject.activeInHierarchy;
	}
	
	public bool touchEnd(Vector3 touchPosition, int fingerID) {
		return 	this.gameObject.activeInHierarchy;				
	}

	public bool mouseDown(Vector3 touchPosition) {
		
		if (Utils.BoundaryCheck.checkBoundary(GetComponent<SpriteRenderer>().bounds, touchPosition) && this.gameObject.activeInHierarchy) {
			action();
			return true;
		}
		
		return false;	
	}
	
	public bool mouseMove(Vector3 touchPosition) {
		return this.gameObject.activeInHierarchy;	
	}
	
	public bool mouseUp(Vector3 touchPosition) {
		return this.gameObject.activeInHierarchy;	
	}

	public void breakIt() {
	}
}
