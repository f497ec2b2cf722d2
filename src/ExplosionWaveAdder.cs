/*
 * Spawns an explosion wave half a unit left of this object and a screen effect at the world
 * origin, then plays an explosion sound.
 */
using UnityEngine;

public class ExplosionWaveAdder : MonoBehaviour {
		public GameObject ExplosionWave;
		public GameObject screenfx1;
	
		public void AddExplosionWave()
		{
		elsarex.MoveToSceneParent.moveToScene( Instantiate (ExplosionWave,transform.position - new Vector3 (0.5f, 0, 0), transform.localRotation ) as GameObject);
		Instantiate (screenfx1, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0));
		SoundContainer.playAudioClip (SOUND_TYPE.SFX, "explosion", "ant_attack");
		}
}
