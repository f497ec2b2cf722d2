/*
 * Bundles a clip with its envelope, gain, overdrive, pitch, duck priority and volume for
 * AudioPlayer, which reads length and envelope as sample counts. The two conversions scale
 * millisecond and second values to samples: one changes this package and its Envelope object in
 * place, the other returns a new package with a new envelope.
 */
using UnityEngine;

public class SoundPackage {
    public string label;
    public AudioClip clip;
    public Envelope envelope;
    public float gain;
    public float overdrive;
    public float length;
    public float pitch;
    public int duckPrio;
    public float masterGain;

    public SoundPackage(Envelope env, AudioClip inclip, float inlength, float ingain, float inoverdrive, float inpitch, string inlabel, int induckPrio, float inmasterGain) {
        this.clip = inclip;
        this.envelope = env;
        this.length = inlength;
        this.gain = ingain;
        this.overdrive = inoverdrive;
        this.pitch = inpitch;
        this.label = inlabel;
        this.duckPrio = induckPrio;
        this.masterGain = inmasterGain;
    }

    public SoundPackage convertEnvValuesToSamples(uint sampleRate){
        Debug.Log("converting this -> " + this.toString());
        // The Envelope object is changed in place, so any other package holding it is converted
        // too.
        envelope.convertMsValuesToSampleValues(sampleRate);
        length *= sampleRate;
        Debug.Log("to this -> " + this.toString());
        return this;
    }

    public SoundPackage convertEnvValuesToSamples_NONDESTRUCTIVE(uint sampleRate) {
        return new SoundPackage(envelope.convertEnvValuesToSamples_NONDESTRUCTIVE(sampleRate), clip, length * sampleRate, gain, overdrive, pitch, label, duckPrio, masterGain);
    }
    public void setVolume(float vol) {
        this.masterGain = vol;
    }
    public string toString() {
        return "clip:  "+ clip+ "\n" +
                "envelope:   " + envelope.toString() + "\n" +
                "length:     " + length + "\n" +
                "gain:       " + gain + "\n" +
                "overdrive:  " + overdrive + "\n" +
                "pitch:      " + pitch + "\n" + 
                "label:      " + label + "\n" +
                "duckPrio:   " + duckPrio + "\n" +
                "masterGain: " + masterGain;
    }
}
