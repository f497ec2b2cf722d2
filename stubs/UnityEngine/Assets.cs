// Plain stand-in for the Unity engine: audio without output, particle systems that draw nothing,
// text assets and Resources. Resources reads text files under Resources/ beside the program, or
// returns an object the host registered under that path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        private float _volume = 1f;

        public float volume
        {
            get { return _volume; }
            set { _volume = Math.Clamp(value, 0f, 1f); }
        }
        public float pitch = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only sets isPlaying, which stays true until Stop, unlike Unity, where it turns
        /// false once a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            AudioSource a = (AudioSource)source;
            clip = a.clip;
            volume = a.volume;
            pitch = a.pitch;
            SetEnabledSilently(a.enabled);
        }
    }

    public class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSettings
    {
        /// <summary>
        /// This is fixed at 48000, where Unity reports the output device's rate.
        /// </summary>
        public static int outputSampleRate { get { return 48000; } }

        /// <summary>
        /// The audio thread's part: each enabled behaviour beside an AudioSource gets
        /// OnAudioFilterRead with rate × dt frames of two channels, holding the source's level
        /// while it plays.
        /// </summary>
        internal static void Mix(float dt)
        {
            int frames = (int)Math.Round(outputSampleRate * dt);
            if (frames <= 0) return;
            EngineHost.ForEachComponent<AudioSource>(s => s.awoken, s =>
            {
                float level = s.isPlaying && s.enabled ? s.volume * AudioListener.volume : 0f;
                foreach (Component c in s.gameObject.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || !mb.enabled || mb.destroyed) continue;
                    System.Reflection.MethodInfo m = Filter(mb.GetType());
                    if (m == null) continue;
                    float[] data = new float[frames * 2];
                    for (int i = 0; i < data.Length; i++) data[i] = level;
                    try
                    {
                        m.Invoke(mb, new object[] { data, 2 });
                    }
                    catch (System.Reflection.TargetInvocationException e)
                    {
                        EngineHost.LogException(e.InnerException ?? e);
                    }
                }
            });
        }

        private static readonly Dictionary<Type, System.Reflection.MethodInfo> filters = new Dictionary<Type, System.Reflection.MethodInfo>();

        /// <summary>The type's OnAudioFilterRead(float[], int), or null; looked up once a type.</summary>
        private static System.Reflection.MethodInfo Filter(Type type)
        {
            if (!filters.TryGetValue(type, out System.Reflection.MethodInfo m))
            {
                m = type.GetMethod("OnAudioFilterRead",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                    null, new[] { typeof(float[]), typeof(int) }, null);
                filters[type] = m;
            }
            return m;
        }
    }

    public sealed class ParticleSystem : Component
    {
        public float duration = 1f;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            duration = ((ParticleSystem)source).duration;
        }
    }

    public class TextAsset : Object
    {
        private readonly string _text;

        public TextAsset(string text)
        {
            _text = text;
        }

        public string text { get { return _text; } }
    }

    public class Resources
    {
        private static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        /// <summary>Host: serves obj (a prefab) under path.</summary>
        public static void Register(string path, Object obj)
        {
            registered[path] = obj;
        }

        internal static void Reset()
        {
            registered.Clear();
        }

        public static Object Load(string path)
        {
            if (registered.TryGetValue(path, out Object obj)) return obj;
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string ext in new[] { ".txt", ".bytes", "" })
            {
                string file = Path.Combine(root, path + ext);
                // Any file found is read as text into a TextAsset, unlike Unity, where Load gives
                // the asset in its own type.
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object obj = Load(path);
            return systemTypeInstance.IsInstanceOfType(obj) ? obj : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        /// <summary>
        /// Nothing is unloaded, unlike Unity, which frees assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }
}
