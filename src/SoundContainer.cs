/*
 * Static entry point for playing sound effects. On first use it finds the object tagged
 * sound_container with its SFX_Container and AudioPlayer children, and the BGM_Handling on the
 * object tagged bgmer. playAudioClip fetches the packages for a category and name, starts each on
 * the first idle player, asks every other player and the music to duck for it, and returns how
 * long the longest sound lasts in seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundContainer : MonoBehaviour {

    private static SFX_Container[] _sfxContainer;
    private static AudioPlayer[] _players;
    private static bool isInit = false;

    private static BGM_Handling _bgm;

    private static GameObject _this = null;

    public static float playAudioClip(SOUND_TYPE type, string category, string name) {
        float ret = 0;
        if (!isInit) {
            initObjects();
        }

        SoundPackage[] packages = new SoundPackage[0];
        try {
            // getPackages returns null for an unknown category; ToArray on it throws, and the
            // catch leaves the empty array.
            packages = SoundContainer.getPackages(type, category, name).ToArray();
        } catch {
            UnityEngine.Debug.LogWarning("tryed to get SoundPackage ( name: " + name + ", category: " + category + ") but nothing was found!!");
        }
        for (int p = 0; p < packages.Length; p++) {
            if(packages[p] != null) {
                bool played = false; //gesetzt, wenn erster player ein aktives package hat
                for (int i = 0; i < _players.Length; i++) {
                    // Only the first idle player plays each package; the others, busy or idle, are
                    // offered it for ducking, which AudioPlayer.duck ignores without an active
                    // package. With no idle player the package is not played but still ducks.
                    if (_players[i].playState == PLAYSTATE.INACTIVE && !played) {
                        SoundPackage package = packages[p];
                        _players[i].startPlay(package);
                        played = true;
                        // Length plus release in samples: 44100 + 4410 at 44100 Hz returns 1.1 s.
                        if (ret < package.length + package.envelope.release) {
                            ret = package.length + package.envelope.release;
                        }
                    }
                    else {
                        _players[i].duck(packages[p]);
                    }
                }
                _bgm.duck(packages[p]);
            }
            else {
                UnityEngine.Debug.LogWarning("! Tryied to startPlay null-SoundPackage ");
            }
        }
	    return ret / AudioSettings.outputSampleRate;
    }

    public static void stopAudioClip(string name) {
        if (!isInit) {
            initObjects();
        }
        for (int i = 0; i < _players.Length; i++) {
            // Every player whose active package carries the label moves to release.
            if (_players[i].activePackage != null && _players[i].activePackage.label == name) {
                _players[i].stopClip();
            }
        }
    }

    public static List<SoundPackage> getPackages(SOUND_TYPE type, string category, string name) {
        if (!isInit) {
            initObjects();
        }
        switch (type) {
            case SOUND_TYPE.SFX:
                foreach (var sfxCon in _sfxContainer) {
                    if (sfxCon != null && sfxCon.label == category) {
                        return sfxCon.getPackages(name);
                    }
                }
                return null;
            case SOUND_TYPE.INVALID:
            default:
                UnityEngine.Debug.LogWarning("Couldn't get AudioClip. SOUND_TYPE invalid.");
                return null;
        }
    }

    //static initiation at first call of playAudioClip or getPackages
    private static void initObjects() {
        _this = GameObject.FindWithTag("sound_container");
        _sfxContainer = _this.GetComponentsInChildren<SFX_Container>();
        _players = _this.GetComponentsInChildren<AudioPlayer>();

        _bgm = GameObject.FindWithTag("bgmer").GetComponent<BGM_Handling>();

        if (_this == null || _sfxContainer == null || _players == null || _bgm == null) {
            UnityEngine.Debug.LogError("SOUND_CONTAINER >> One of the initialized objects is NULL");
        }
        isInit = true;
    }

    public static void unload() {
        // The next call looks the objects up again.
        isInit = false;
    }
}
