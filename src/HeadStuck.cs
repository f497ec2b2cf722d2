/*
 * stuckInTrack spawns one of two stuck prefabs at this object's position with even odds, since
 * integer Random.Range(0, 2) yields 0 or 1, and reparents it under the scene parent.
 */
using UnityEngine;

public class HeadStuck : MonoBehaviour {

		public enum State
		{
				beetle,
				negbeetle
		}
		
		public State current;



		public GameObject stuck1;
		public GameObject stuck2;


	
		public void stuckInTrack ()
		{
				if (Random.Range (0, 2) == 0)
			elsarex.MoveToSceneParent.moveToScene(						Instantiate (stuck1, transform.position, transform.localRotation) as GameObject);
				else
			elsarex.MoveToSceneParent.moveToScene(						Instantiate (stuck2, transform.position, transform.localRotation) as GameObject);

		}

}
