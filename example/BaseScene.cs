/*
 * Builds scene 0 in a fixed order through the Build helpers: the main camera with the dispatcher,
 * the Areas progress and the transition screen, then a tagged sound container with one
 * SFX_Container per Sounds entry and eight players, then the BGM object with two speakers, and
 * last the welcome screen. Every component goes through Add, so its null serialized fields are
 * filled before the values here are set. Welcome is public because it is also registered on its
 * own as a scene.
 */
using System.Collections.Generic;
using SerializableClasses;
using UnityEngine;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// Scene 0: the persistent camera with the dispatcher and the progress data, the sound and
    /// music objects, then the welcome screen.
    /// </summary>
    public static class BaseScene
    {
        /// <summary>Every (container, sound) the scripts play.</summary>
        public static readonly Dictionary<string, string[]> Sounds = new Dictionary<string, string[]>
        {
            { "touch", new[] { "commit", "mecha", "level" } },
            { "explosion", new[] { "ant", "ant_attack" } },
            { "cannon", new[] { "impact" } },
            { "beam", new[] { "impact" } },
            { "chain", new[] { "divWeapon", "impact1", "impact2", "impact3" } },
            { "combo", new[] { "gain_1", "gain_2", "gain_3", "red_helper", "blu_helper" } },
        };

        /// <summary>
        /// Keyed like Sounds, and SoundObjects reads it with the indexer, so a Sounds key missing
        /// here throws KeyNotFoundException while the scene is built. For example, every explosion
        /// clip gets 5 and every cannon clip gets 1.
        /// </summary>
        private static readonly Dictionary<string, int> DuckPriority = new Dictionary<string, int>
        {
            { "touch", 3 }, { "explosion", 5 }, { "cannon", 1 }, { "beam", 1 }, { "chain", 4 }, { "combo", 2 },
        };

        /// <summary>
        /// Camera runs first, so the object tagged MainCamera, which holds Areas, exists before
        /// anything later looks it up. Welcome runs last and is the only step that makes a scene
        /// root with ParentOfScene.
        /// </summary>
        public static void Build()
        {
            Camera();
            SoundObjects();
            Music();
            Welcome();
        }

        private static void Camera()
        {
            // Camera.main finds this object by the MainCamera tag. z = -10 keeps it in front of
            // the sprites at z = 0. An orthographic size of 4.5 is half the view height, so the
            // view is 9 units tall, which matches the 16 × 9 full-screen sprites at 1600 × 900.
            GameObject cam = Obj("Main Camera", tag: "MainCamera");
            cam.transform.position = new Vector3(0, 0, -10);
            Add<Camera>(cam, c => c.orthographicSize = 4.5f);
            Add<syvefen.EventDispatcher>(cam);
            Add<Areas>(cam, a =>
            {
                // One area, index 0, holding the four levels from Progress. currentSelect starts
                // at -1, and Game.TryScene sets it to 0 when it loads a level directly.
                a.areas = new[] { new Areas.Area { index = 0, levels = Progress() } };
                a.currentPlayAble = 0;
                a.currentSelect = -1;
            });
            Add<LevelLoaded>(cam);

            // The curtain is a child of the camera, so it follows the view. It is 16 × 9 with
            // alpha 0, covering the whole screen while starting invisible. The one-second curtain
            // state calls placeTrans at its midpoint and again at its end.
            GameObject trans = Obj("TransScreen", cam);
            Sprite(trans, "curtain", 16, 9, 0);
            Animator(trans, new AnimationTable()
                .State("curtain", 1f)
                .Event("curtain", 0.5f, "placeTrans")
                .Event("curtain", 1f, "placeTrans"));
            // The picture starts inactive and is handed to TransitionPlacer below.
            GameObject picture = Obj("TransPicture", trans, active: false);
            Sprite(picture, "transition_picture", 16, 9);
            Add<TransScreen>(trans);
            List<GameObject> hints = new List<GameObject>();
            // Five inactive hints, each one unit below the curtain's centre. Index i maps to the
            // name i + 1, so i = 0 gives Hint1 with the sprite hint_1.
            for (int i = 0; i < 5; i++)
            {
                GameObject hint = Obj("Hint" + (i + 1), trans, 0, -3, active: false);
                Sprite(hint, "hint_" + (i + 1), 8, 1);
                hints.Add(hint);
            }
            Add<TransHint>(trans, h => h.hints = hints.ToArray());
            Add<TransitionPlacer>(trans, p =>
            {
                p.transitionPicture = picture;
                p.action = TransitionPlacer.Action.PLACE;
            });
        }

        /// <summary>One area of four levels, none played yet (score -1).</summary>
        private static Levels Progress()
        {
            // The names level_1 to level_4 and level_N_c match the scene names that Game registers
            // for levels and challenges.
            Levels.Level[] levels = new Levels.Level[4];
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i] = new Levels.Level
                {
                    selected = 0,
                    name = "level_" + (i + 1),
                    score = -1,
                    challengeName = "level_" + (i + 1) + "_c",
                    challengeScore = -1,
                    extraAvailable = false,
                    extraName = "",
                    extraScore = -1,
                };
            }
            return new Levels { current = 0, playAble = 0, levels = levels };
        }

        private static void SoundObjects()
        {
            // Each category becomes a child SFX_<key>, and each sound in it becomes a clip named
            // key_sound; for example, the touch entry yields touch_commit, touch_mecha and
            // touch_level.
            GameObject container = Obj("SoundContainer", tag: "sound_container");
            Add<VolumeProvider>(container, v => v.sfx_volume = 1);
            foreach (KeyValuePair<string, string[]> category in Sounds)
            {
                GameObject sfx = Obj("SFX_" + category.Key, container);
                Add<SFX_Container>(sfx, c =>
                {
                    // category is the foreach variable, captured by this init lambda. Add runs the
                    // lambda at once, inside the same iteration.
                    c.label = category.Key;
                    foreach (string sound in category.Value)
                    {
                        c.clips.Add(new ClipValues
                        {
                            label = sound,
                            clip = new AudioClip(category.Key + "_" + sound),
                            masterGain = 1,
                            overdrive = 2,
                            pitch = 1,
                            lengthInSec = 0.3f,
                            // Attack and decay each last longer than one 1/60 s audio buffer, so every phase can be seen.
                            envelope = new EnvelopeValues { attackInMS = 20, decayInMS = 100, sustainLvl = 0.8f, releaseInMS = 100 },
                            duckingPriority = DuckPriority[category.Key],
                        });
                    }
                });
            }
            // Eight identical children, each an AudioSource paired with an AudioPlayer, under the
            // same container as the SFX objects.
            for (int i = 0; i < 8; i++)
            {
                GameObject player = Obj("AudioPlayer" + i, container);
                Add<AudioSource>(player);
                Add<AudioPlayer>(player);
            }
        }

        private static void Music()
        {
            // Tagged bgmer, and it holds two child speakers tagged bgm_speaker, each with its own
            // AudioSource and Ducker.
            GameObject bgm = Obj("BGM", tag: "bgmer");
            Add<BGM_Handling>(bgm, h =>
            {
                h.masterVolume = 1;
                h.bgmPrio = 0;
                h.DEBUG = false;
                // Two looping tracks: title at 120 bpm over 8 measures, and level at 140 bpm over
                // 16.
                h.clips = new[] { Clip("title", 120, 8), Clip("level", 140, 16) };
            });
            for (int i = 1; i <= 2; i++)
            {
                GameObject speaker = Obj("Speaker" + i, bgm, tag: "bgm_speaker");
                Add<AudioSource>(speaker);
                Add<Ducker>(speaker);
            }
        }

        private static BGM_Clip Clip(string label, int bpm, float measures)
        {
            // The clip is named bgm_ plus the label, so Clip("title", 120, 8) gives bgm_title; the
            // time signature is fixed at 4/4.
            return new BGM_Clip
            {
                label = label,
                clip = new AudioClip("bgm_" + label),
                volume = 1,
                bpm = bpm,
                takte = measures,
                loop = true,
                taktart = new[] { 4, 4 },
                gridSize = 1,
            };
        }

        /// <summary>The welcome screen: the logo fades in, then the login clip enables touch.</summary>
        public static void Welcome()
        {
            GameObject root = Obj("WelcomeRoot");
            // ParentOfScene with welcome = true marks this root as the welcome screen's scene
            // root.
            Add<application.SceneHandler>(root, h => h.transitionTime = 1);
            Add<ParentOfScene>(root, p => p.welcome = true);

            GameObject welcome = Obj("Welcome", root, tag: "welcomescreen");
            GameObject logo = Obj("Logo", welcome, 0, 1);
            Sprite(logo, "logo", 6, 2, 0);
            // The fade starts disabled with its timer equal to its time and transparency at 1, so
            // the logo stays at the alpha 0 set above until something enables it.
            Add<FadeInUnScaled>(logo, f =>
            {
                f.fadeInTime = 1;
                f.fadeInTimer = 1;
                f.transparency = 1;
                f.enabled = false;
            });
            GameObject login = Obj("Login", welcome, 0, -2);
            Sprite(login, "login", 4, 1);
            // Passing false leaves the login animator disabled. At 0.3 of the login state it fires
            // touchReadEnable, and WelcomeScreen receives this animator through its login field.
            Animator loginAnimator = Animator(login, new AnimationTable()
                .State("login", 1f)
                .Event("login", 0.3f, "touchReadEnable"), false);
            Add<AnimationTouchCallBack>(login);
            Add<WelcomeScreen>(welcome, w =>
            {
                w.outFadeTimer = 0.5f;
                w.inFadeTime = 0.5f;
                w.logo = logo;
                w.login = loginAnimator;
            });
        }
    }
}
