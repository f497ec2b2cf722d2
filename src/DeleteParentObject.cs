/*
 * Destroys the parent of this object's transform, taking this object down with it.
 */
using UnityEngine;

public class DeleteParentObject : MonoBehaviour {

		public void deleteParent(){
		Destroy(transform.parent.gameObject);
	}
}
