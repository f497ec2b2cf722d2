/*
 * Holds a labelled group of clip settings and turns each entry whose label matches a requested
 * name into a fresh SoundPackage. Envelope milliseconds and clip length in seconds are converted
 * to sample counts at the current output rate, and each package takes the volume from a
 * VolumeProvider looked up on the first request.
 */
using UnityEngine;
using System.Collections.Generic;
using SerializableClasses;

public class SFX_Container : MonoBehaviour {
    public string label;

    public List<ClipValues> clips = new List<ClipValues>();

    private VolumeProvider masterVolume;
    private bool isInit = false;

	public List<SoundPackage> getPackages(string name) {
        if (!isInit) {
            initThis();
            isInit = true;
        }
        List<SoundPackage> ret = new List<SoundPackage>();
        SoundPackage tempPack;
	    foreach (ClipValues clipVal in clips) {
            if (clipVal != null) {
                if (clipVal.label == name) {
                    int sampleRate = AudioSettings.outputSampleRate;
                    // At 48000 Hz a 20 ms attack becomes 960 samples and 1.5 s of length becomes
                    // 72000.
                    double samplesPerMs = sampleRate / 1000.0;
                    Envelope tempEnv = new Envelope((int)(clipVal.envelope.attackInMS * samplesPerMs),
                                                    (int)(clipVal.envelope.decayInMS * samplesPerMs),
                                                    clipVal.envelope.sustainLvl,
                                                    (int)(clipVal.envelope.releaseInMS * samplesPerMs));
                    tempPack = new SoundPackage(tempEnv, clipVal.clip, clipVal.lengthInSec * sampleRate, clipVal.masterGain, clipVal.overdrive, clipVal.pitch, clipVal.label, clipVal.duckingPriority, masterVolume.Get());
                    // Each package is a new object, so this reference-based check keeps every
                    // matching entry, duplicates included.
                    if (!ret.Contains(tempPack)) {
                        ret.Add(tempPack);
                    }
                }
            }
            else {
                Debug.LogError("clipVal is null!!!");
            }
        }
        // An empty list is returned, not null, when nothing matches.
        if (ret.Count < 1) {
            Debug.LogWarning(" ! label '"+ name + "' could not be found. Packages will be empty ! @ SFX_Container.cs (MK) ");
        }
        return ret;
    }

    /// <summary>
    /// A missing tag leaves masterVolume null and logs both errors.
    /// </summary>
    private void initThis() {
        GameObject soundContainer = GameObject.FindWithTag("sound_container");
        masterVolume = soundContainer != null ? soundContainer.GetComponentInChildren<VolumeProvider>() : null;
        if (masterVolume == null) {
            Debug.LogError("MASTER_VOLUME IS NULL");
            if (soundContainer == null) {
                Debug.LogError("SOUND_CONTAINER IS NULL");
            }
        }
    }
}
