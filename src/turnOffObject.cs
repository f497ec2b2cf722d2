/*
 * Deactivates its own object, or, through turnMePyParentOff, its parent, which must exist.
 */
using UnityEngine;

public class turnOffObject : MonoBehaviour {

	public void turnMeOff(){

		gameObject.SetActive (false);
	}
	public void turnMePyParentOff(){
		
		gameObject.transform.parent.gameObject.SetActive (false);
	}
}
