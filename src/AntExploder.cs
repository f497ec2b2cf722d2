/*
 * Spawns explosion effects around this object when explodeMe is called, and what it spawns depends
 * on the State. Ant states get an explosion animation at the object's position, an explosion sound
 * and one ground mark. Beetle states get the animation raised by 0.5 and a charred mark, plus a
 * pipe and a rock, each on its own random chance. Every spawned copy is reparented under the scene
 * parent through moveToScene.
 */
using UnityEngine;

public class AntExploder : MonoBehaviour {

		public enum State
		{
				ant,
				negant,
				beetle,
				negbeetle
		}
		
		public State current;
		 
		public GameObject explosionAnimation;
		public GameObject screenfx1;
		public GameObject screenfx2;
		public GameObject screenfx3;

		public GameObject crater;
		public GameObject charred;
		public GameObject crater2;

		public GameObject jaw;
		public GameObject leg;
		public GameObject valve;
		public GameObject pipe;
		public GameObject rock;
	

		public void explodeMe ()
		{
				if ((current == State.ant)||(current == State.negant)) {
						elsarex.MoveToSceneParent.moveToScene( Instantiate (explosionAnimation, transform.position, transform.localRotation) as GameObject);
						SoundContainer.playAudioClip (SOUND_TYPE.SFX, "explosion", "ant");
						// Integer Random.Range excludes its upper bound, so this picks 0, 1 or 2
						// with equal odds, and exactly one of crater, charred or crater2 lands 0.6
						// below the object.
						switch (Random.Range(0,3)){
						case 0:
							elsarex.MoveToSceneParent.moveToScene( Instantiate (crater, transform.position - new Vector3 (0, 0.6f, 0), transform.localRotation) as GameObject);
							break;
						case 1:
							elsarex.MoveToSceneParent.moveToScene( Instantiate (charred, transform.position - new Vector3 (0, 0.6f, 0), transform.localRotation) as GameObject);
							break;
						case 2:
							elsarex.MoveToSceneParent.moveToScene( Instantiate (crater2, transform.position - new Vector3 (0, 0.6f, 0), transform.localRotation) as GameObject);
							break;
						}
				}

				if ((current == State.beetle) || (current == State.negbeetle)) {
						elsarex.MoveToSceneParent.moveToScene( Instantiate (explosionAnimation, transform.position + new Vector3 (0, 0.5f, 0), transform.localRotation) as GameObject);
						elsarex.MoveToSceneParent.moveToScene( Instantiate (charred, transform.position - new Vector3 (0, 0.3f, 0), transform.localRotation) as GameObject);

						// Both beetle variants make the same two independent coin flips, since
						// Random.Range(0, 2) yields 0 or 1. So none, one or both of pipe and rock
						// appear. The rock sits 0.3 right and 0.3 below, because subtracting
						// (-0.3, 0.3) adds to x.
						if (current == State.beetle) {
								if (Random.Range (0, 2) == 0)
							elsarex.MoveToSceneParent.moveToScene(								Instantiate (pipe, transform.position - new Vector3 (0, 0.3f, 0), transform.localRotation) as GameObject);

								if (Random.Range (0, 2) == 0)
							elsarex.MoveToSceneParent.moveToScene(								Instantiate (rock, transform.position - new Vector3 (-0.3f, 0.3f, 0), transform.localRotation) as GameObject);
						}


						if (current == State.negbeetle) {
								if (Random.Range (0, 2) == 0)
							elsarex.MoveToSceneParent.moveToScene(								Instantiate (pipe, transform.position - new Vector3 (0, 0.3f, 0), transform.localRotation) as GameObject);

								if (Random.Range (0, 2) == 0)
							elsarex.MoveToSceneParent.moveToScene(								Instantiate (rock, transform.position - new Vector3 (-0.3f, 0.3f, 0), transform.localRotation) as GameObject);
						}

				}
		}












		/// <summary>
		/// Integer Random.Range excludes the maximum, so this returns only -1 or 0.
		/// </summary>
		public int randSide ()
		{
				return Random.Range (-1, 1);
		}
}
