/*
 * Holds the sound-effect volume that SFX_Container stamps on each new package.
 */
using UnityEngine;

public class VolumeProvider : MonoBehaviour {

    public float sfx_volume;

	public float Get() { return sfx_volume; }

    public void Set(float newVolume) { sfx_volume = newVolume; }
}
