/*
 * Plays one of three configured sound effects, each named by a container string and a sound string
 * passed to SoundContainer.playAudioClip.
 */
using UnityEngine;

public class SoundStarter : MonoBehaviour
{
		public string containerString;
		public string soundString;
		public string container2;
		public string sound2;
		public string container3;
		public string sound3;
		
		public void StartSound ()
		{
				SoundContainer.playAudioClip (SOUND_TYPE.SFX, containerString, soundString);	
		}

		public void StartSound2 ()
		{
				SoundContainer.playAudioClip (SOUND_TYPE.SFX, container2, sound2);	
		}

		public void StartSound3 ()
		{
				SoundContainer.playAudioClip (SOUND_TYPE.SFX, container3, sound3);	
		}
		
}
