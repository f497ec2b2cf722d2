/*
 * Registers its own game object with the TargetContainer under the object tagged Player on Start,
 * and removes it again in OnDestroy if one was found.
 */
using UnityEngine;

public class ChainTarget : MonoBehaviour {
		private TargetContainer targetContainer;
		int id;

	void Start () {
		GameObject playerOBJ = GameObject.FindGameObjectWithTag("Player");

		if (playerOBJ != null) {
				targetContainer = playerOBJ.GetComponentInChildren<TargetContainer>();
				Debug.Log("targets " + targetContainer.addTarget(gameObject));
		}

	}
	void OnDestroy(){
		if (targetContainer != null) {
			targetContainer.remove(gameObject);
		}
		
	}
// Update is called once per frame
	void Update () {
	}

	
}
