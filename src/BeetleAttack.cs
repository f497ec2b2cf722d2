/*
 * On attack, spawns the death animation and a beetle head at this object's position and rotation,
 * and reparents both under the scene parent.
 */
using UnityEngine;

public class BeetleAttack : MonoBehaviour {

		public enum State
		{
				beetle,
				negbeetle
		}
		
		public State current;

		public GameObject deathAnimation;

		public GameObject beetleHead;
	
		public void attack ()
		{
		
				elsarex.MoveToSceneParent.moveToScene( Instantiate (deathAnimation, transform.position, transform.localRotation) as GameObject);
	

				elsarex.MoveToSceneParent.moveToScene(Instantiate (beetleHead, transform.position, transform.localRotation) as GameObject);

		}

}
