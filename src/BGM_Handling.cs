/*
 * Crossfades background music between two speaker objects tagged bgm_speaker and forwards ducking
 * to child Ducker components. setNewClip looks up a BGM_Clip by label, wraps it in BGM_Magic to
 * get its measure and total length in seconds, swaps the speaker roles and sets doInit; the next
 * Update fades the new clip in on the main speaker and the former one out. Each Update then ticks
 * the speakers' fades: when the main speaker starts fading out near the clip end, the idle
 * secondary starts the same clip, and once the main speaker is idle the roles swap, looping the
 * track.
 */
using UnityEngine;
using System.Collections.Generic;

///<summary>
/// like each soundpackage will now be unique as it holds its own
/// components, we can also make special gimmick classes for certain
/// actions. //such as for bkg songs
///</summary>
public class BGM_Handling : MonoBehaviour {
    public float masterVolume;
    public int bgmPrio;
    private Ducker[] duckers;

    public class BGM_Magic {

        private SerializableClasses.BGM_Clip clip;
        private float secondsGrid; //defines the lookahead
        private float clipLength;
        private bool isInit;

        public BGM_Magic(SerializableClasses.BGM_Clip clp) {
            clip = clp;
            // Seconds per measure: 60/bpm per beat times beats per measure counted in quarter
            // notes; 120 bpm in 4/4 gives 0.5 * 4 = 2 s, in 6/8 gives 0.5 * 3 = 1.5 s.
            secondsGrid = 60f / clp.bpm * (clp.taktart[0] / (clp.taktart[1] / 4.0f));
            // With 16 measures of 2 s the clip lasts 32 s; speakers start fading out one grid
            // before this.
            clipLength = secondsGrid * clp.takte;
            isInit = true;
        }

        /// <summary>
        /// Fade length in seconds: gridSize measures, e.g. 0.5 * 2 s = 1 s.
        /// </summary>
        public float getGrid() {
            if ( isInit)
                return secondsGrid * clip.gridSize;
            UnityEngine.Debug.LogWarning(" BGM_Handler >> Trying to access grid before it was initialised");
            return 0f;
        }

        public float getLength() {
            if (isInit)
                return clipLength;
            UnityEngine.Debug.LogWarning(" BGM_Handler >> Trying to access length before it was initialised");
            return 0f;
        }

        public SerializableClasses.BGM_Clip getClip() {
            if (isInit)
                return clip;
            UnityEngine.Debug.LogWarning(" BGM_Handler >> Trying to access clip before it was initialised");
            return null;
        }

        public override string ToString() {
            return "[clipname: " + clip.clip.name + " | secondsGrid: " + secondsGrid + " | clipLength: " +
                    clipLength + "]";
        }        
    }

    public SerializableClasses.BGM_Clip[] clips;
    private List<SerializableClasses.SpeakerBox> speakers = new List<SerializableClasses.SpeakerBox>();
    public bool DEBUG = true;
    /// <summary>
    /// Indexes into speakers; Update reads both, so at least two tagged speakers must exist.
    /// </summary>
    private int mainSpeaker = 0;
    private int secondarySpeaker = 1;
    private BGM_Magic currentClip;

    private bool doInit = false;     //if this is set to true, the handler will update once as if there was a new BGM_Package
    private bool isPlaying = false;
    private bool stopPlaying = false;
    private bool isStopping = false;

	
	void Update () {
        if (doInit) {
            doInit = false;

            if (DEBUG) {
                UnityEngine.Debug.Log(" BGM_Handler >> decided that " + speakers[mainSpeaker].obj.name + " should play the clip and that " + speakers[secondarySpeaker].obj.name + " is the secondary Speaker");
            }
            //start playing the main speaker
            speakers[mainSpeaker].startFadeIn(currentClip.getClip().clip);
            // Only the doInit path sets a speaker's volume from the clip; swapSpeakers then copies
            // it to whichever speaker becomes main.
            speakers[mainSpeaker].masterVolume = currentClip.getClip().volume * masterVolume;

            //set secondary to ready to start
            speakers[secondarySpeaker].startFadeOut();

            isPlaying = true;
        }

        if (isPlaying && speakers[mainSpeaker] != null && speakers[secondarySpeaker] != null) {
            speakers[mainSpeaker].DoYourThing(Time.deltaTime, currentClip.getGrid(), currentClip.getLength());
            // The secondary is ticked only while it is fading, so an idle one keeps its ready
            // state.
            if (!speakers[secondarySpeaker].isReady()) {
                speakers[secondarySpeaker].DoYourThing(Time.deltaTime, currentClip.getGrid(), currentClip.getLength());
            }

            if (speakers[mainSpeaker].state == SerializableClasses.SPEAKER_STATE.fade_out && speakers[secondarySpeaker].isReady()) {
                speakers[secondarySpeaker].startFadeIn(currentClip.getClip().clip);

            }else if (speakers[mainSpeaker].isReady()) {
                swapSpeakers();
            }
        }
    }

    private void swapSpeakers() {
        if (speakers.Count == 0) {
            return;
        }

        int tempInt = mainSpeaker;
        mainSpeaker = secondarySpeaker;
        secondarySpeaker = tempInt;

        // The new main speaker takes over the volume the old main used.
        speakers[mainSpeaker].masterVolume = speakers[secondarySpeaker].masterVolume;
    }

    private bool playCurrentClip() {
        SerializableClasses.SpeakerBox sb = speakers[mainSpeaker];
        sb.Audio().clip = currentClip.getClip().clip;
        sb.masterVolume = currentClip.getClip().volume;

        if (DEBUG) {
            UnityEngine.Debug.Log(" BGM_Handler >> playing " + currentClip.getClip().clip.name + " with volume " + currentClip.getClip().volume);
        }

        return true;
    }

    public void setNewClip(string label) {
        if (DEBUG) {
            UnityEngine.Debug.Log(" BGM_Handler ::: trying to find "+label);
        }
        bool found = false;
        // The loop does not stop at a match: with duplicate labels the last match is kept and each
        // match swaps the speakers once.
        foreach (SerializableClasses.BGM_Clip c in this.clips) {
            if (c.label == label) {
                currentClip = new BGM_Magic(c);
                if (DEBUG) {
                    UnityEngine.Debug.Log(" BGM_Handler >> created BGM_Magic-Package: " + currentClip.ToString());
                }
                doInit = true;
                found = true;
                swapSpeakers();
            }
        }
        if (!found) {
            UnityEngine.Debug.LogWarning(" BGM_Handler >> No BGM found for label [" + label +"]!!");
        }
    }

    public void duck(SoundPackage sp) {
        if (DEBUG) {
            UnityEngine.Debug.Log("BGM_HANDLING >> Calling to the duckers");
        }
        foreach (Ducker d in duckers) {
            // bgmPrio is the music's own priority, so only packages with a higher duckPrio lower
            // it.
            d.duck(sp, bgmPrio);
        }
    }

    void Start() {
        // Speakers are found by tag; ducker components come from this object's children.
        foreach (var o in GameObject.FindGameObjectsWithTag("bgm_speaker")) {
            speakers.Add(new SerializableClasses.SpeakerBox(o));
        }
        duckers = new Ducker[speakers.Count];
        if (duckers.Length > 0) {
            for (int i = 0; i < duckers.Length; i++) {
                duckers = this.GetComponentsInChildren<Ducker>();
            }
        }
        if (DEBUG) {
			foreach (SerializableClasses.SpeakerBox sb in speakers) {
	            UnityEngine.Debug.Log(" BGM_Handler >> Got " + sb.obj.name + " as speaker");
	        }
        }
    }
}
