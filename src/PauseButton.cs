using UnityEngine;

using GPInterface;

public class PauseButton :  MonoBehaviour, ITouchInput{
	
	private syvefen.EventDispatcher eventDispatcher;
	public float zOrder;

	// Use this for initialization
	void Start () {
		eventDispatcher = Camera.main.GetComponent<syvefen.EventDispatcher>();
		
		elsarex.ComponentInstances.Instance.MDeviceInput.addTouchReceiver(this,this.zOrder);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnDestroy() {
	}
	
	#region TouchInput
	/** correct children state shuld already set
	 * @see ITouchInput
	 * */
	public bool touchBegan(Vector3 touchPosition, int fingerID) {
		
		// Touches outside the sprite return false, so receivers lower in the order can take them.
		if (Utils.BoundaryCheck.checkBoundary(this.GetComponent<SpriteRenderer>().bounds, touchPosition)) {
			
			inside();
			
			return true;
		}
		
		return false;
		
	}

	/** 
	 * @see ITouchInput
	 * */
	public bool touchMove(Vector3 touchPosition, int fingerID) {
		// Moves and releases are never consumed by this button.
		return false;
	}

	/** 
	 * @see ITouchInput
	 * */
	public bool touchEnd(Vector3 touchPosition, int fingerID) {
		return false;
	}

	/** 
	 * @see ITouchInput
	 * */
	public bool mouseDown(Vector3 touchPosition) {
		
		if (Utils.BoundaryCheck.checkBoundary(GetComponent<SpriteRenderer>().bounds, touchPosition)) {
		
			inside();
			
			return true;
		}
		
		return false;
		
	}

	/** 
	 * @see ITouchInput
	 * */
	public bool mouseMove(Vector3 touchPosition) {
		return false;
	}
	
	/** 
	 * @see ITouchInput
	 * */
	public bool mouseUp(Vector3 touchPosition) {
		return false;
	}
	
	private void inside() {
		
		eventDispatcher.sendEvent( new syvefen.GAME_PAUSED(this.gameObject, true) );
		
		//play sound
		SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "mecha");
	}

	/** called from priority queue */
	public void breakIt() {
		// Tells listeners that the input at this z-order has stopped.
		eventDispatcher.sendEvent(new syvefen.PLAYER_BREAk_INPUT(this.gameObject, zOrder));
	}
	#endregion
}
