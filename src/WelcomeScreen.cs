using UnityEngine;

public class WelcomeScreen : MonoBehaviour {

	public float outFadeTime;
	public float outFadeTimer;
	public float inFadeTime;
	public float inFadeTimer;

	private syvefen.EventDispatcher eventDispatcher;
	
	public GameObject crizzle;
	public GameObject logo;
	public Animator login;
	public FadeInUnScaled loginFader;

	public bool touchEnabled;

	void Awake() {
		Application.targetFrameRate = 60;

		//register this
		elsarex.ComponentInstances.Instance.WelcomInput = this;
	}
	
	void Start() {
		eventDispatcher = Camera.main.GetComponent<syvefen.EventDispatcher>();
	}

	void OnDestroy() {
		//unregister this
		elsarex.ComponentInstances.Instance.WelcomInput = null;

	}

	// Update is called once per frame
	void Update () {
		
		if (outFadeTimer > 0) {
			
			outFadeTimer -= Time.unscaledDeltaTime;				
			
			if (outFadeTimer <= 0) {
				//fade in the logo fader
				FadeInUnScaled[] faders = logo.GetComponentsInChildren<FadeInUnScaled>();
				
				foreach(FadeInUnScaled fader in faders) {
					fader.enabled = true;
				}
				
				inFadeTimer = inFadeTime;
			}
		}
		
		if (inFadeTimer > 0) {
			
			inFadeTimer -= Time.unscaledDeltaTime;				
			
			if (inFadeTimer <= 0) {
				login.enabled = true;
			}
		}

		if (touchEnabled) {
			readInput();
		}
	}
	
	private void readInput() {
		#if UNITY_IPHONE 
		readMouseInput();
		#else
		readMouseInput();
		#endif

	}
	
	private void readMouseInput() {

		Vector3 mousePos = Input.mousePosition;
		Vector3 touchPos = Camera.main.ScreenToWorldPoint(mousePos);
		
		if (Input.GetButtonDown("Fire1")) {
			goToTitle();
		}
	}
	
	private void readTouchInput() {
		//get count
		if (Input.touchCount == 0) {
			return;
		}

		Touch touch = new Touch();

		bool foundTouch = false;

		foreach(Touch validTouch in Input.touches) {

			switch(validTouch.phase) {

			case TouchPhase.Began:
				//fire down event
				foundTouch = true;
				touch = validTouch;
				break;
			}
		}
		
		if (foundTouch) {
			Vector3 touchPos = (Vector3)touch.position;
			Vector3 worldPos = Camera.main.ScreenToWorldPoint(touchPos);

			goToTitle();
		}
	}
	
	private void goToTitle() {
		this.enabled = false;
		
		//play commit sound
		SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "commit");
		
		eventDispatcher.sendEvent( new syvefen.GAME_TRANS(this.gameObject, "title") );
	}
}
