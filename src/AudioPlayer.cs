/*
 * Plays one SoundPackage at a time through its AudioSource and shapes it with an
 * attack-decay-sustain-release envelope, priority ducking and a clip-and-rescale overdrive.
 * startPlay loads the package's sample-based envelope and length and sets ATTACK.
 * OnAudioFilterRead then runs on the audio thread, advancing envelope and ducking once per frame
 * and counting frames in sampleCount. When the count reaches the package length the envelope
 * enters release; at zero the player goes INACTIVE, drops activePackage, and Update stops the
 * AudioSource. duck and stopClip let SoundContainer lower or end a sound from outside.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour {

    AudioSource audioSource;

    /// <summary>
    /// Package gain; the output is also scaled by superGain, which startPlay takes from the
    /// package's volume.
    /// </summary>
    private float masterGain = 1f;
    public float superGain = 1f;
    private uint sampleRate;
    private uint sampleCount = 0;

    public SoundPackage activePackage;
    private float attackFactor;
    private float decayFactor;
    /// <summary>
    /// Sustain level during decay and sustain, and reused as the level release starts from: every
    /// switch into release stores the current gain here.
    /// </summary>
    private float sustain;
    /// <summary>
    /// Frame count at which any earlier stage gives way to release, taken from the package length
    /// in samples.
    /// </summary>
    private uint relBP;
    private float releaseFactor;
    public bool verbose = false;

    private float envGain;

    private uint duckingOut;
    private float duckingInFactor, duckingOutFactor;
    private float duckingGain;
    private float duckingSustain;
    public DUCKSTATE duckingState = DUCKSTATE.INACTIVE;

    private float overdriveFactor;

    //State of Current Sound;
    public PLAYSTATE playState = PLAYSTATE.INACTIVE;

    // Use this for initialization
    void Awake () {
        audioSource = this.GetComponent<AudioSource>();
        sampleRate = (uint)AudioSettings.outputSampleRate;

        playState = PLAYSTATE.INACTIVE;
    }

    /// <summary>
    /// The audio thread only marks a finished sound as INACTIVE; stopping the AudioSource is left
    /// to Update on the main thread, where Unity component calls are made.
    /// </summary>
    void Update() {
        if (playState == PLAYSTATE.INACTIVE) {
            this.GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// Interleaved buffer: each group of channels values is one frame, and envelope, frame counter
    /// and ducking advance only at a frame's first value, so all channels share one gain.
    /// </summary>
    void OnAudioFilterRead(float[] data, int channels) {
        if (sampleRate != 0) {
            float ducking = 1f;
            for (int i = 0; i < data.Length; i++) {
                if (i % channels == 0) {

                    switch (playState) {
                        case PLAYSTATE.ATTACK:
                            doAttack(ref envGain, sampleCount);
                            break;
                        case PLAYSTATE.DECAY:
                            doDecay(ref envGain, sampleCount);
                            break;
                        case PLAYSTATE.SUSTAIN:
                            doSustain(sampleCount);
                            break;
                        case PLAYSTATE.RELEASE:
                            doRelease(ref envGain, sampleCount);
                            break;
                        case PLAYSTATE.INACTIVE:
                            if (envGain != 0) {
                                envGain = 0;
                            }
                            break;
                        default:
                            if (i == 0) {
                                UnityEngine.Debug.LogError(" ! Unknown playstate @ AudioPlayer.cs ! (MK) ");
                            }
                            break;
                    }
                    sampleCount++;
                    ducking = doDucking(sampleCount);
                }
                // Each value is overdriven first, then scaled by envelope, ducking, package gain
                // and volume; while INACTIVE the zero envelope silences the output.
                data[i] = doOverdrive(data[i], overdriveFactor) * envGain * ducking * masterGain *superGain;
            }

        }
    }

    /// <summary>
    /// Adds 1/attack per frame, so with attack 441 samples the gain reaches 1 after 441 frames and
    /// moves to decay; if the package length ends first, release starts from the gain reached.
    /// </summary>
    void doAttack(ref float gain, uint count) {
        if (count >= relBP) {
            playState = PLAYSTATE.RELEASE;
            sustain = gain;
            if (verbose) { UnityEngine.Debug.Log("switch to release from attack at " + gain); }
        }
        else { 
            gain += attackFactor;
            if (gain >= 1) {
                gain = 1;
                playState = PLAYSTATE.DECAY;
            }
        }
    }

    public void doDecay(ref float gain, uint count) {
        if (count >= relBP) {
            if (verbose) { UnityEngine.Debug.Log("switch to release from decay at " + gain); }
            playState = PLAYSTATE.RELEASE;
            sustain = gain;
        }
        else {
            // The step is scaled by 1 - sustain, so decay falls from 1 to sustain in decay frames.
            gain -= decayFactor * (1 - sustain);
            if (gain <= sustain) {
                playState = PLAYSTATE.SUSTAIN;
                if (verbose) { UnityEngine.Debug.Log("switch to sustain from decay at " + gain); }
                gain = sustain;
            }
        }
    }

    public void doSustain(uint count){
        if (count >= relBP) {
            playState = PLAYSTATE.RELEASE;
            if (verbose) { UnityEngine.Debug.Log("switch to release from sustain"); }
        }
    }

    public void doRelease(ref float gain, uint count) {
        // sustain holds the gain the release started from, so it reaches zero in about release
        // frames. Subtracts and tests in one step; the small threshold ends the release even if float
        // steps never land exactly on zero.
        if ((gain -= releaseFactor * sustain) <= 0.00000001f) {
            gain = 0;
            playState = PLAYSTATE.INACTIVE;
            duckingState = DUCKSTATE.INACTIVE;
            activePackage = null;
            if (verbose) { UnityEngine.Debug.Log("playState is set to: " + playState); }
        }
    }

    /// <summary>
    /// Below the clip point the sample comes out doubled whatever the factor: with factor 4, 0.1
    /// becomes 0.4 and then 0.2, while 0.5 clips at 1 and ends as 0.5.
    /// </summary>
    public float doOverdrive(float data, float factor) {
        data *= factor;
        if (data > 1) { data = 1; }
        if (data < -1) { data = -1; }

        data /= factor / 2;
        return data;
    }

    /// <summary>
    /// Same curve as Ducker: linear fall to duckingSustain, hold until frame duckingOut, linear
    /// rise back to 1, then 1 while INACTIVE.
    /// </summary>
    private float doDucking(uint count) {
        switch (duckingState) {
            case DUCKSTATE.GETS_DUCKED:
                if ((duckingGain -= duckingInFactor) <= duckingSustain) {
                    duckingGain = duckingSustain;
                    duckingState = DUCKSTATE.IS_DUCKED;
                }
                return duckingGain;
            case DUCKSTATE.IS_DUCKED:
                if (count >= duckingOut) {
                    duckingState = DUCKSTATE.GETS_UNDUCKED;
                }
                return duckingGain;
            case DUCKSTATE.GETS_UNDUCKED:
                if ((duckingGain += duckingOutFactor) >= 1) {
                    duckingGain = 1;
                    duckingState = DUCKSTATE.INACTIVE;

                }
                return duckingGain;
            default:
                return 1.0f;
        }
    }

    public void duck(SoundPackage inPackage) {
        // The audio thread may clear activePackage at any time, so it is read once.
        SoundPackage active = activePackage;
        // Ducks only when no ducking is running, a sound is playing and the incoming package has
        // the higher priority.
        if (duckingState == DUCKSTATE.INACTIVE && active != null && inPackage != null && active.duckPrio < inPackage.duckPrio) {
            
            Envelope tempEnv = inPackage.envelope;
            float duckTime = inPackage.length;

            duckingOut = sampleCount + (uint)duckTime;
            // Each step of priority difference removes 0.1 of the gain: priorities 2 and 5 give
            // 0.7, and a difference of 10 or more gives 0.
            duckingSustain = 1f - 0.1f * Mathf.Abs(active.duckPrio - inPackage.duckPrio);
            if (duckingSustain < 0f) duckingSustain = 0f;
            // Fall and rise each cover 1 - duckingSustain over the incoming package's attack and
            // release frame counts.
            duckingInFactor = (1f - duckingSustain) / tempEnv.attack;
            duckingOutFactor = (1f - duckingSustain) / tempEnv.release;

            duckingGain = 1;
            duckingState = DUCKSTATE.GETS_DUCKED;
        }
    }

    public void startPlay(SoundPackage package) {
        if (package == null) {
            UnityEngine.Debug.LogWarning(" ! did not startPlay () because package was empty @ AudioPlayer.cs (MK) ");
        } else if (playState != PLAYSTATE.INACTIVE) {
            UnityEngine.Debug.LogWarning("! trying to startPlay () although player is already running");
        }

        else {
            activePackage = package;

            relBP = (uint)activePackage.length;
            sustain = activePackage.envelope.sustain;

            attackFactor = 1.0f / package.envelope.attack;
            decayFactor = 1.0f / package.envelope.decay;
            releaseFactor = 1.0f / package.envelope.release;

            if (verbose) { UnityEngine.Debug.Log("attackFactor: " + attackFactor + " | decayFactor: " + decayFactor + " | sustain: " + sustain + " | releaseFactor: " + releaseFactor + " | relBP:" + relBP); }

            masterGain = package.gain;
            overdriveFactor = package.overdrive;
            superGain = package.masterGain;

            // Counters and gain are reset before the state becomes ATTACK, so the audio thread
            // starts the envelope from zero at frame zero.
            sampleCount = 0;
            envGain = 0;
            playState = PLAYSTATE.ATTACK;
            audioSource.clip = package.clip;
            audioSource.pitch = package.pitch;
            audioSource.Play();
        }
    }

    /// <summary>
    /// The current gain is stored in sustain, so the ramp to zero takes about release frames from
    /// wherever the envelope stood.
    /// </summary>
    public void stopClip() {
        playState = PLAYSTATE.RELEASE;
        sustain = envGain;
    }
}
