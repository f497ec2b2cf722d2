using UnityEngine;

public class SpawnHelperCallBack : MonoBehaviour {

	public DroneGrabber droneGrabber;
	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// Spawns the helper and then hides itself.
	/// </summary>
	public void finished(){
		droneGrabber.spawnNow ();
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
