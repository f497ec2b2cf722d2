/*
 * Runs a helper's firing sequence once a "drone_sig" object touches it. fire shows the extra
 * object, clears the first flag, stops HelperMove, starts the alpha blend and schedules bob,
 * attack and the explosion on timers. Subclasses fill in attack, and the explosion destroys this
 * object after destroyAfter.
 */
using UnityEngine;
using syvefen;
using elsarex;

public class HelperFire : MonoBehaviour {
	
	protected EventDispatcher eventDispatcher;
	public GameObject explosion;
	public GameObject boop;
	public GameObject additional;
	public float attackTime = 0.2f;
	public float explodeDelay = 0.2f;
	public float destroyAfter = 0.2f;
	public float bobTimer = 0.1f;
	// Use this for initialization
	void Start () {
		eventDispatcher = Camera.main.GetComponent<EventDispatcher> ();
		
	}
	public void fire(){
		AlphaBlend ab = GetComponent<AlphaBlend> ();
		if (additional != null) {
						additional.SetActive(true);
				}

		FirstHelper fh = GetComponentInChildren<FirstHelper> ();
		if (fh != null) {
			fh.onFire();
		}

		// Invoke looks methods up by name, so these strings must match the method names exactly.
		// Example: a blend speed of 2 gives 0.5 + 0.2 = 0.7 s until the explosion.
		Invoke ("epxlode", (1.0f / ab.speed) + explodeDelay);
		Invoke ("attack", attackTime);
		Invoke ("bob", bobTimer);
		gameObject.GetComponent<HelperMove> ().enabled = false;
		ab.startBlend ();
	}
	void bob(){
		boop.SetActive (true);
	}
	protected virtual void attack(){

		}

	protected void epxlode(){
		explosion = Instantiate(explosion, transform.position, transform.rotation) as GameObject;
		MoveToSceneParent.moveToScene(explosion);
		Invoke ("destroyThis", destroyAfter);
	}
	protected void destroyThis(){
		Destroy (gameObject);

	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "drone_sig" ){
			// Switched off so a second signal cannot fire again.
			GetComponent<Collider2D>().enabled = false;
			col.gameObject.GetComponent<Animator>().SetTrigger(Animator.StringToHash("impact"));
			fire();
		}
	}




}
