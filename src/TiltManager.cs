/*
 * Handles a yes or no prompt. yes restores the area background and clock, fades this object out,
 * enables the play script and sends the listed MoveIn objects up. no fades in the freeWill object,
 * hides the prompt and calls yes after three seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class TiltManager : MonoBehaviour {

	//objects
	public GameObject areaBg;
	public GameObject freeWill;
	
	//messages
	public GameObject buttonYes;
	public GameObject buttonNo;
	public GameObject txt;
	public GameObject tilt;
	public GameObject clock;
	
	//script
	public MonoBehaviour play;

	// reference to "sky"
	public List<MoveIn> moveUpObjects;

	// commit soundfunction 
	private PlayCommmitSound playCommitSound;
	private delegate void PlayCommmitSound();
	
	void Start () {
		//set functionpointer to the playSound function
		playCommitSound = playSound;
	}

	public void yes() {
		//quit script
		areaBg.SetActive(true);
		clock.SetActive(true);
		GetComponent<RecursiveFade>().fadeOut();
		play.enabled = true;

		playCommitSound();

		foreach(MoveIn moveObj in moveUpObjects) {
			moveObj.setDirection(MoveIn.Direction.UP);
		}
	}

	public void no() {
		//start script
		freeWill.SetActive(true);
		freeWill.GetComponent<FadeInUnScaled>().fadeIn();

		buttonYes.SetActive(false);
		buttonNo.SetActive(false);
		txt.SetActive(false);
		tilt.SetActive(false);
		
		playCommitSound();

		Invoke("yes",3);
	}
	
	private void doNothing() {
		
	}
	
	/// <summary>
	/// After its first call the delegate points to doNothing, so the commit sound plays once even
	/// when no is followed by the delayed yes.
	/// </summary>
	private void playSound(){
		SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "commit");
		playCommitSound = doNothing;
	}

	void Update () {
		
	}
}
