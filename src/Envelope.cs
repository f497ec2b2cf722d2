/*
 * Holds an attack-decay-sustain-release envelope: attack, decay and release as whole durations, in
 * milliseconds or in samples after conversion, and sustain as a gain level that conversion leaves
 * untouched.
 */
using UnityEngine;

public class Envelope {
    private int _attack;
    private int _decay;
    private float _sustain;
    private int _release;

    public Envelope(int attack, int decay, float sustain, int release) {
        this._attack = attack;
        this._decay = decay;
        this._sustain = sustain;
        this._release = release;
    }

    public int attack { get { return _attack; } }
    public int decay { get { return _decay; } }
    public float sustain { get { return _sustain; } }
    public int release { get { return _release; } }

    public void setValuesFromPublic() {
        _attack = attack;
        _decay = decay;
        _sustain = sustain;
        _release = release;
    }

    public void convertMsValuesToSampleValues(uint sampleRate){
        // At 44100 Hz this is 44.1, so 10 ms becomes 441 samples; the cast drops the fraction.
        double samplesPerMs = sampleRate / 1000.0;
        _attack = (int)(_attack * samplesPerMs);
        _decay = (int)(_decay * samplesPerMs);
        _release = (int)(_release * samplesPerMs);
    }

    ///<summary>
    /// Same as in convertMsValuesToSampleValues (Float is used for better accuracy)
    /// except its not destructive and returns new
    ///</summary>
    public Envelope convertEnvValuesToSamples_NONDESTRUCTIVE(uint sampleRate) {
        double samplesPerMs = sampleRate / 1000.0;
        return new Envelope((int)(attack * samplesPerMs), (int)(decay * samplesPerMs),
            sustain, (int)(release * samplesPerMs));
    }

    public string toString() {
        return "Attack: " + _attack + " | Decay: " + _decay + " | Sustain: " + _sustain + " | Release: " + _release;
    }
}
