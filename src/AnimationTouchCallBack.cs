/*
 * Gets the WelcomeScreen on the object tagged welcomescreen when it wakes, and lets a caller set
 * that screen's touchEnabled to true.
 */
using UnityEngine;

public class AnimationTouchCallBack : MonoBehaviour {
	private WelcomeScreen welcomScreen;

	void Awake ()
	{
		welcomScreen = GameObject.FindGameObjectWithTag ("welcomescreen").GetComponent<WelcomeScreen> ();	
	}

	public void touchReadEnable ()
	{
		welcomScreen.touchEnabled = true; 
	}


}
