/*
 * Spawns prefabs from gameObjects by index and reparents each under the scene parent. The variants
 * place the copy at the prefab's default position, at this object's position, or at an entry of
 * positions. That entry is chosen by the same index or by currentPosition, which
 * setCurrentPosition sets beforehand.
 */
using UnityEngine;

public class InstanceObjects : MonoBehaviour {
		public GameObject[] gameObjects;
		public Vector3[] positions;

		public int currentPosition;
	
		public void instanceObject (int index)
		{
			elsarex.MoveToSceneParent.moveToScene( Instantiate(gameObjects[index]) as GameObject);
		}
		
		public void instanceObjectHere (int index)
		{	
			elsarex.MoveToSceneParent.moveToScene( Instantiate(gameObjects[index], transform.position, new Quaternion(0,0,0,0)) as GameObject);
	}

		public void instanceObjectHereEqualPositon (int index)
		{	
			// The offset is subtracted: a position of (1,2,0) and positions[index] of (0,1,0) give
			// (1,1,0). positions needs at least index+1 entries.
			elsarex.MoveToSceneParent.moveToScene( Instantiate (gameObjects [index], transform.position - positions [index], new Quaternion (0, 0, 0, 0)) as GameObject);
		}

		public void instanceObjectEqualPosition (int index)
		{	
			elsarex.MoveToSceneParent.moveToScene( Instantiate (gameObjects [index], positions [index], new Quaternion (0, 0, 0, 0)) as GameObject);
		}

		public void setCurrentPosition (int currentPos)
		{
			currentPosition = currentPos;
		}

		public void instanceObjectHereCurrentPosition (int index)
		{	
			elsarex.MoveToSceneParent.moveToScene( Instantiate (gameObjects [index], transform.position - positions [currentPosition], new Quaternion (0, 0, 0, 0)) as GameObject);
		}

		public void instanceObjectCurrentPosition (int index)
		{	
			elsarex.MoveToSceneParent.moveToScene( Instantiate (gameObjects [index], positions [currentPosition], new Quaternion (0, 0, 0, 0)) as GameObject);
		}
		
}
