/*
 * Declares the data edited in the inspector for sound effects and background music, plus
 * SpeakerBox, the per-speaker fade state machine that BGM_Handling drives. Envelope and clip
 * settings are in milliseconds and seconds and are converted to samples by SFX_Container.
 */
using System;
using UnityEngine;

namespace SerializableClasses {
    [Serializable]
    public class EnvelopeValues {
        /// <summary>
        /// Milliseconds; sustainLvl is a gain level, not a duration.
        /// </summary>
        public int attackInMS;
        public int decayInMS;
        public float sustainLvl;
        public int releaseInMS;
    }

	[Serializable]
    public class ClipValues{
        public string label;
        public AudioClip clip;
        public float masterGain; //Gain of the whole clip
        public float overdrive;
        public float pitch;
        /// <summary>
        /// Seconds before the envelope enters release; SFX_Container multiplies it by the output
        /// sample rate.
        /// </summary>
        public float lengthInSec;
        public EnvelopeValues envelope;
        public int duckingPriority; //the prioirty of the soundDUCKING (how loud the other packages are when this is played)
    };

    [Serializable]
    public class BGMValues { //kind of a misnomer, because the clip does not actually have a length...
        public string label;
        public AudioClip clip;
        public uint BPM;
        public uint fadeInMeasures;
        public uint fadeOutMeasures;
        public bool loop;
    };


    [Serializable]
    public class BGM_Clip {
        public string label;
        public AudioClip clip;
        public float volume;

        public int bpm; //wie lange geht ein schlag? 60sec / bpm = sekunden we schlag (takteinheit)
        public float takte;    //wie viele takteinheiten hat der clip
        public bool loop;
        public int[] taktart; // [4,4] ist ein 4/4 takt, [4,8] ist ein 4/8 takt, [6,8] ein 6/8 takt, etc.

        /// <summary>
        /// Number of measures one fade lasts; BGM_Magic multiplies it by the measure length.
        /// </summary>
        public float gridSize;
        
        public BGM_Clip getIt() { return this; }
    }

    public class BGM_Set { 
        public string label;
    }

    [Serializable]
    public class SpeakerBox {

        public GameObject obj;

        public float timer;
        public SerializableClasses.SPEAKER_STATE state;
        public float masterVolume;
        private AudioSource aSrc;

        /// <summary>
        /// Level reached during fade-in, the starting point of the fade-out.
        /// </summary>
        private float currentVolume;

        public SpeakerBox(GameObject go) {
            obj = go;
            aSrc = go.GetComponent<AudioSource>();
            timer = 0f;
            state = SerializableClasses.SPEAKER_STATE.ready;
            masterVolume = 1.0f;
        }

        public void addToTimer(float val) {
            timer += val;
        }
        public float getTimer() {
            return timer;
        }
        public void resetTimer() {
            timer = 0f;
        }

        public AudioSource Audio() {
            return aSrc;
        }

        /// <summary>
        /// Called each frame with the frame time; grid is the fade length and length the clip
        /// length, both in seconds.
        /// </summary>
        public void DoYourThing(float deltaTime, float grid, float length) {
            switch (state) {
                case SPEAKER_STATE.ready:
                    break;
                case SPEAKER_STATE.fade_in:
                    addToTimer(deltaTime);
                    // Linear fade-in: with grid 2 s and masterVolume 0.8, after 0.5 s the volume
                    // is 0.25 * 0.8 = 0.2.
                    aSrc.volume = currentVolume = (timer / grid) * masterVolume;
                    if (timer >= grid) {
                        state = SPEAKER_STATE.playing;
                    }
                    break;
                case SPEAKER_STATE.playing:
                    addToTimer(deltaTime);
                    // The fade-out begins one grid before the clip ends, overlapping the next
                    // speaker's fade-in.
                    if (timer >= length - grid) {
                        startFadeOut();
                    }
                    break;
                case SPEAKER_STATE.fade_out:
                    addToTimer(deltaTime);
                    // Falls 1/grid per second from the stored level, so 0.8 with grid 2 s reaches
                    // zero after 1.6 s; a speaker that never faded in starts from 0 and stops on
                    // its first tick.
                    aSrc.volume = currentVolume - (timer / grid);
                    if (aSrc.volume <= 0.001) {
                        aSrc.volume = 0f;
                        state = SPEAKER_STATE.ready;
                        Audio().Stop();
                    }
                    break;
            }
        }

        public bool isReady() {
            return state == SPEAKER_STATE.ready;
        }


        /// <summary>
        /// Restarts the timer so the fade-in ramp begins at volume 0.
        /// </summary>
        public void startFadeIn(AudioClip aClip) {
            Audio().clip = aClip;
            Audio().volume = 0f;
            Audio().Play();

            resetTimer();
            state = SPEAKER_STATE.fade_in;
        }

        public void startFadeOut() {
            resetTimer();
            state = SPEAKER_STATE.fade_out;
        }
    }
}
