using UnityEngine;

public class SyncYWithTransform : MonoBehaviour {
		public Transform syncTarget;
	
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
				// Only y follows the target; x and z stay put.
				if (syncTarget != null) {
						Vector3 pos= transform.position;
					pos.y = syncTarget.position.y;
					transform.position = pos;
				}

		}
}
