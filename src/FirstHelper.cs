/*
 * Sets the animator's "first" flag from firstHelper at Start, clears it when fired, and destroys
 * its object on delteMe.
 */
using UnityEngine;

public class FirstHelper : MonoBehaviour {

	public bool firstHelper;
	// Use this for initialization
	void Start () {
		GetComponent<Animator> ().SetBool (Animator.StringToHash("first"), firstHelper);
	}
	public void onFire(){
		GetComponent<Animator> ().SetBool (Animator.StringToHash("first"), false);
	}
	public void delteMe(){
		Destroy (gameObject);
	}
}
