using UnityEngine;


/** 
 *  Object to display the current fire mod of the player
 *  and spawn the helpers.
 * */
public class ComboButton : MonoBehaviour {

	/// <summary>
	/// Indexed by the combo count passed to setNumber, so it needs one entry for every count from 0
	/// up to the helper threshold.
	/// </summary>
	public Pair[] pairs;
	public Pair helper;
	public Sprite hint;

	public GameObject number; 
	public GameObject[] backGround;
	public GameObject[] lines;

	/** current state of this object */
	public ComboState comboState = ComboState.UP;
	/** flag if a helper is there, or the helperHint is set */
	private bool helperHere;

	/** flag to indicate the helper hint should be set */
	private bool helperHintToBeSet;

	/** store the last arguments to reapply later, when a helper disappeard */
	private int lastNum;
	private int lastMod;

	/** audio arguments */
	private string comboSound = "combo";
	private const string comboSoundNameBlue = "blu_helper";
	private const string comboSoundNameRed = "red_helper";

	[System.Serializable]
	public class Pair {
		public Sprite red;
		public Sprite blue;

		/** get the sprite form this pair
		 * @param mod one of both mods
		 * */
		public Sprite getSprite(int mod) {
			// The mod is the colour: 0 is red and 1 is blue, and any other value gives a null
			// sprite.
			switch(mod) {
			case 0:
				return red;
			case 1:
				return blue;
			}
			return null;
		}
	}

	/** sets the button to a number or character, play animation and sound.
	 *  
	 *  @param num number of arrangement
	 *  @param mod the color indicator 0 == red et al
	 *  */
	public void setNumber(int num, int mod) {
		// Stores the values first, so setHelperHere can restore this exact state after a helper
		// leaves.
		setNumsOnly(num, mod);
		
		//switch number or char
		number.GetComponent<SpriteRenderer>().sprite = pairs[num].getSprite(mod);

		//set bg
		setBg(mod);
	}

	/**  sets only a number already pressed, so not play sound or anmation
	 *  
	 *   @param num number of arrangement
	 *   @param mod the color indicator 0 == red et al
	 *  */
	public void setNumsOnly(int num, int mod) {

		//store them for reapply
		lastNum = num;
		lastMod = mod;

	}

	/** set the button as a helper button, plays animation, sound and Set the color
	 *  
	 *  @param mod the color indicator 0 == red et al
	 *  */
	public void setHelper(int mod) {

		//store them for reapply
		lastMod = mod;
		
		//helper sprite
		number.GetComponent<SpriteRenderer>().sprite = helper.getSprite(mod);
		// The trigger hash is computed on every call; the trigger name must match the one in the
		// animator controller.
		number.GetComponent<Animator>().SetTrigger(Animator.StringToHash("Blink"));
		
		//sound
		switch(mod) {
			case 0:
				SoundContainer.playAudioClip(SOUND_TYPE.SFX, comboSound, comboSoundNameRed);
				break;
			case 1:
				SoundContainer.playAudioClip(SOUND_TYPE.SFX, comboSound, comboSoundNameBlue);
				break;
		}
		
		
		//set bg
		setBg(mod);
		
		//flage update
		comboState = ComboState.SPAWNING;

		// set hint
		helperHintToBeSet = true;
		// After one second setShowHint swaps the helper sprite for the hint and puts the state
		// back to UP.
		Invoke("setShowHint", 1);
	}
	
	/** rel enables update() and repsaws show image.
	 *  if no helper is there and no helper is to spaw
	 *  the show hint is called directly.
	 * */
	public void setShowHint() {
		//relase the on hold update from the spawning stsate
		comboState = ComboState.UP;
		
		//set the show sprite
		number.GetComponent<SpriteRenderer>().sprite = hint;
		
		// Cleared here, so a later setHelperHere restores the last number instead of the hint.
		helperHintToBeSet = false;
	}

	/** sets a flag if the helper is there by a helper implementation.
	 *  if the helper was there it was the first step.
	 *  
	 *  After the helper was killed the button is set. If the helper came the button
	 *  is in hint mod where the hint is set, if the helper is killed
	 *  the button has to be set to its last state.
	 *  
	 *  @param helperHere is there any helper ingame
	 *  */
	public void setHelperHere(bool helperHere) {
		//adapt the flag
		this.helperHere = helperHere;
		
		//if the helper was killed,and the hint should be set, spawn the hivnt
		if (helperHintToBeSet) {
			//handle as spawn is over
			setShowHint();
		} else {
			//spawn the last state
			setNumber(lastNum, lastMod);
		}
	}

	/** releases the pressed state
	 *  */
	public void release() {

	}
	
	/** set the current background dependent on the mod.
	 *  
	 * @param mod dependent color
	 * */
	public void setBg(int mod) {
		
		// Index 0 of backGround and lines is red and index 1 is blue, so both arrays need at least
		// two entries. Any other mod leaves the visible background as it was.
		switch(mod) {
		
		case 0: 
				backGround[0].SetActive(true);
				lines[0].SetActive(true);
			
				backGround[1].SetActive(false);
				lines[1].SetActive(false);
				break;
				
		case 1: 
				backGround[0].SetActive(false);
				lines[0].SetActive(false);
			
				backGround[1].SetActive(true);
				lines[1].SetActive(true);
				break;
		default: break;
		}
	}
}
