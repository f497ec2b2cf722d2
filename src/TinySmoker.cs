/*
 * Spawns smallSmoke at this position minus xf and yf, under the scene parent.
 */
using UnityEngine;

public class TinySmoker : MonoBehaviour {

		public GameObject smallSmoke;
		public float xf;
		public float yf;
		private float zf;

		public void AddTinySmoke()
		{
		elsarex.MoveToSceneParent.moveToScene(Instantiate (smallSmoke,transform.position - new Vector3 (xf, yf, zf), transform.localRotation ) as GameObject);
		}
}
