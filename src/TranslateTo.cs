/*
 * setPosTo restarts the "turning_in" animation on the four old objects and stores a target, and go
 * then starts the move towards it.
 */
using UnityEngine;

public class TranslateTo : MonoBehaviour {
	public Vector3 posTo;
	public bool movTo;
	public GameObject trainMaster;
	public GameObject oldCannon;
	public GameObject oldBeam;
	public GameObject oldArtillery;
	public GameObject oldChain;

	Vector3 movingVector;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (movTo) {
			// Each frame covers 10·deltaTime of the remaining gap, which is 20% at deltaTime 0.02.
			// The object therefore slows as it nears posTo, and movTo stays set.
			transform.Translate (movingVector * 10.0f * Time.deltaTime);
			movingVector = posTo - transform.position;
			trainMaster.gameObject.GetComponent<Animator> ().Play ("start",0, 0.0f);
		}
	}
	public void go(){
		movingVector = posTo - transform.position;
		movTo = true;
	}
	public void setPosTo(Vector3 posTo){
		oldCannon.gameObject.GetComponent<Animator> ().Play ("turning_in", 0, 0.0f);
		oldBeam.gameObject.GetComponent<Animator> ().Play ("turning_in", 0, 0.0f);
		oldArtillery.gameObject.GetComponent<Animator> ().Play ("turning_in", 0, 0.0f);
		oldChain.gameObject.GetComponent<Animator> ().Play ("turning_in", 0, 0.0f);
		this.posTo = posTo;
	}
}
