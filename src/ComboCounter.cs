using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ComboCounter : MonoBehaviour {
	/// <summary>
	/// The first argument of SoundContainer.playAudioClip is the sound type, the second is the
	/// container and the third is the clip.
	/// </summary>
	private const string comboContainer = "combo";
	private string[] blingSound	= new string[]{"gain_1","gain_2","gain_3"};
	//seconds
	public float soundTimerStart = 0.05f;
	//seconds
	public float soundTimerDelta = 0.1f;

	/// <summary>
	/// Needs at least five entries, because animate indexes up to combo - 1 and combo reaches 5
	/// before it resets.
	/// </summary>
	public ComboSprite[] comboSprites;
	
	public ComboButton comboButton;

	/** something went wrong, this is a fail save */
	private long frame;
	
	//Helper ups
	public GameObject helper;
	/** just make one drone at least*/
	public bool firstHelper;
	
	//sounds
	private List<int> soundIndexes;
	/// <summary>
	/// Kept so that a new kill can stop the previous sound sequence before starting its own.
	/// </summary>
	private IEnumerator soundPlayer;
	
	// Cache and obs
	private syvefen.EventDispatcher eventDispatcher;
	
	/** seconds to drain the enemyCounter*/
	public float resetComboTime;
	/** seconds */
	public float reAnimateTime;
	
	private IEnumerator resetCDIEnum;
	private IEnumerator reAnimateIEnum;
	
	/** counter to animate from */
	public int combo;
	/// <summary>
	/// The combo value before the latest change; animate fills or empties sprites in the range
	/// between it and combo.
	/// </summary>
	public int safedCombo;
	
	void Start() {
		eventDispatcher = Camera.main.GetComponent<syvefen.EventDispatcher>();
		eventDispatcher.getENEMY_Dispatcher().subscribeWillDie(this);
		eventDispatcher.getWEAPON_Dispatcher().subscribeComboFired(this.gameObject);
		
		//animate on game start 0
		animate();
	}

	#region subscribed events
	/// <summary>
	/// Each kill restarts the three-clip sound sequence, and the counting runs in a separate
	/// coroutine.
	/// </summary>
	public void onWillDie(syvefen.ENEMY_WILLDIE gEvent) {
		
		//stop current sound player
		if (soundPlayer != null) {
			StopCoroutine(soundPlayer);
		}
		
		//start the new player
		soundPlayer = playSounds();
		StartCoroutine(soundPlayer);

		//start countCoroutine ... see
		StartCoroutine("countCoroutine", gEvent);
	}
	#endregion

	// gets played sequential after the signal
	IEnumerator playSounds() {
		//define index count
		soundIndexes = new List<int>();
		// The three indexes are drawn without repeats, so each clip plays exactly once in a random
		// order.
		soundIndexes.Add(0);soundIndexes.Add(1);soundIndexes.Add(2);

		yield return new WaitForSeconds(soundTimerStart);
		//play 1st
		int currentIndex = Random.Range(0, soundIndexes.Count);
		currentIndex = soundIndexes[currentIndex];
		soundIndexes.Remove(currentIndex);
		SoundContainer.playAudioClip(SOUND_TYPE.SFX, comboContainer, blingSound[currentIndex]);

		yield return new WaitForSeconds(soundTimerDelta);
		//play 2nd
		currentIndex = Random.Range(0, soundIndexes.Count);
		currentIndex = soundIndexes[currentIndex];
		soundIndexes.Remove(currentIndex);
		SoundContainer.playAudioClip(SOUND_TYPE.SFX, comboContainer, blingSound[currentIndex]);

		yield return new WaitForSeconds(soundTimerDelta);
		//play 3ed
		currentIndex = Random.Range(0, soundIndexes.Count);
		currentIndex = soundIndexes[currentIndex];
		soundIndexes.Remove(currentIndex);
		SoundContainer.playAudioClip(SOUND_TYPE.SFX, comboContainer, blingSound[currentIndex]);
	}

	#region reset timer and spawner
	/// <summary>
	/// The coroutine is started by name so it can take the event as its argument.
	/// </summary>
	IEnumerator countCoroutine(syvefen.ENEMY_WILLDIE gEvent) {

		//give animator time to play the prior animation
		yield return new WaitForSeconds(0.5f);

		// Kills that land while the helper is spawning are dropped and do not add to the combo.
		if (comboButton.comboState == ComboState.SPAWNING) {
			//in the worst case - drop this
			yield break;
		}

		//animate the hit
		SoundContainer.playAudioClip(SOUND_TYPE.SFX, comboContainer, blingSound[0]);

		//reset the CD Timer, if there was one running
		if (resetCDIEnum != null) {
			// A new kill restarts the reset countdown, so the combo only drains after
			// resetComboTime with no kills.
			StopCoroutine(resetCDIEnum);
		}
		
		//safe old value
		safedCombo = combo;
		
		//next combo
		combo++;
		
		//get the colour mod
		int mod = (int) gEvent.type % 2;
		
		//animate the combo step
		animate();

		//start the reset timer after the CD, if there was no helper if the last number
		if (combo == 5) {
			//set to state negativ 0
			comboButton.setHelper(mod);
			
			//spawn the helper
			GameObject go = Instantiate(helper);
			
			DroneGrabber droneGrabber = go.GetComponent<DroneGrabber>();
			switch (mod) {
			case 0:
				droneGrabber.setType(DroneGrabber.HelperType.MORTAR,firstHelper);
				break;
			case 1:
				droneGrabber.setType(DroneGrabber.HelperType.CHAIN,firstHelper);
				break;
			}

			elsarex.MoveToSceneParent.moveToScene(go);

			//send event to hud click object
			eventDispatcher.sendEvent(new syvefen.COMBO_HELPER(go));

			//disable subsequent spawn - the drone need the first hit
			firstHelper = false;

			//reset counter directly after spawn completed
			safedCombo = combo;
			combo = 0;

			//animate again
			//excuteImmediate but the effect not need halt the game ... so reanimate
			//=>combo 0 is set
			comboButton.setNumsOnly(combo,mod);
			//Play new Animation
			Invoke("blink", reAnimateTime);
			// After reAnimateTime the sprites are forced to Off and redrawn from 0, which clears
			// the lit row.
			reAnimateIEnum = reAnimate();
			StartCoroutine(reAnimateIEnum);
			
		} else {
			//start normal reset timer after combo is not freezed
			comboButton.setNumber(combo, mod);

			resetCDIEnum = resetCombo(mod);
			StartCoroutine(resetCDIEnum);	
		}
	}
	#endregion

	public void blink() {
		foreach (ComboSprite combo in comboSprites) {
			combo.blink();
		}
	}
	
	public void firstHiglightBlink() {
		foreach (ComboSprite combo in comboSprites) {
			combo.on();
			combo.off();
		}
	}
	
	IEnumerator resetCombo(int mod) {

		// Runs only if no further kill stops it first.
		yield return new WaitForSeconds(resetComboTime);

		//save to animate
		safedCombo = combo;

		//reset combo to null
		combo = 0;

		//reset not by event cause it should be immediate    
		comboButton.setNumber(combo, mod);

		animate();
	}

	/** animate the counter in a range from start to hot
	 * */
	private void animate() {
		// Example: with safedCombo 2 and combo 4, sprites 2 and 3 turn on. With safedCombo 4 and
		// combo 0, sprites 3 down to 0 turn off.
		if (safedCombo < combo) {
			//animate up
			for (int ii = safedCombo; ii < combo; ii++) {
				comboSprites[ii].on();
			}
		} else 
		if (safedCombo > combo) {
			//animate down
			for (int ii = safedCombo - 1; ii >= combo; ii--) {
				comboSprites[ii].off();
			}
		}
	}

	IEnumerator reAnimate() {
		yield return new WaitForSeconds(reAnimateTime);

		foreach (ComboSprite combo in comboSprites) {
			// This clears the Blink state, which would otherwise block every later on() and off()
			// call.
			combo.onOff = ComboSprite.OnOff.Off;
		}
		safedCombo = 0;
		animate();
	}

	void Update() {
		frame++;
	}
}
