/*
 * Spawns smoke or object2 at this position minus its own x,y correction, under the scene parent. A
 * correction of (0.2, 0.5) places it 0.2 left and 0.5 below.
 */
using UnityEngine;

public class SmokeAdder : MonoBehaviour {

		public GameObject smoke;
		public float correction;
		public float correction_x;

		public GameObject object2;
		public float correction2_y;
		public float correction2_x;
	
		public void AddSmoke()
		{
			elsarex.MoveToSceneParent.moveToScene( Instantiate (smoke,transform.position - new Vector3 (correction_x, correction, 0), transform.localRotation ) as GameObject);
		}
		
		public void AddObject2()
		{
			elsarex.MoveToSceneParent.moveToScene( Instantiate (object2,transform.position - new Vector3 (correction2_x, correction2_y, 0), transform.localRotation ) as GameObject);
		}
}
