/*
 * Lets a caller destroy this component's whole game object through delteMe.
 */
using UnityEngine;

public class DeleteAnimationObject : MonoBehaviour {

		public void delteMe(){
				Destroy(gameObject);
		}
}
