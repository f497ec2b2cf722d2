/*
 * Shows a sleeping mortar or chain helper according to its type. When spawnNow is called, as
 * SpawnHelperCallBack.finished does, it creates the matching active helper at the sleeping
 * object's position and rotation. The firstHelper flag is passed to the spawned helper's
 * FirstHelper child, and the spawn is moved under the scene parent.
 */
using UnityEngine;
using elsarex;

public class DroneGrabber : MonoBehaviour {
	public GameObject sleepingMortar;
	public GameObject sleepingChain;
	public GameObject spawnMortar;
	public GameObject spawnChain;
	public bool firstHelper;
	public HelperType type;
	public enum HelperType {MORTAR, CHAIN}
	// Use this for initialization
	void Start () {
		// Keeps the type and firstHelper the spawner set on the clone before Start.
		setType (type, firstHelper);
	}
	public void setType (HelperType type, bool firstHelper) {
		this.type = type;
		this.firstHelper = firstHelper;
		switch (type) {
		case HelperType.MORTAR:
			sleepingMortar.SetActive(true);
			break;
		case HelperType.CHAIN:
			sleepingChain.SetActive(true);
			break;
		}
		
	}
	public void spawnNow(){
		GameObject spawn = null;
		switch (type) {
		case HelperType.MORTAR:
			spawn = Instantiate (spawnMortar, sleepingMortar.transform.position, sleepingMortar.transform.rotation) as GameObject;
			break;
		case HelperType.CHAIN:
			spawn = Instantiate (spawnChain, sleepingChain.transform.position, sleepingChain.transform.rotation) as GameObject;
			break;
		}
		if (spawn != null) {
		
			// The spawned prefab must have a FirstHelper in its hierarchy.
			spawn.GetComponentInChildren<FirstHelper>().firstHelper = firstHelper;
			MoveToSceneParent.moveToScene(spawn);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
