/*
 * Animation-event target inside a beam: endLoop deactivates every object in disable, and disabling
 * this object clears the parent BeamHandler's hit sender.
 */
using UnityEngine;
namespace weapons{
public class BeamProjectileAnimatorCallBacks : MonoBehaviour {
    public GameObject[] disable;
	
    public Transform transformRef;
	
	public void startLoop(){
	
	}

    private BeamHandler beamhandler;
	
	// Use this for initialization
	void Start () {
    beamhandler = GetComponentInParent<BeamHandler>();
	}
	
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		transform.position = pos;
	}
	
	public void endLoop(){
	    foreach(GameObject go in disable){
	        go.SetActive(false);
            }
	}

    /// <summary>
    /// Clearing the hit sender stops BeamHandler.Update from realigning the end piece to the
    /// emitter.
    /// </summary>
    private void OnDisable(){
        beamhandler.disableHitSender();
        }
}

}
