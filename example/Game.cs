/*
 * Start resets the engine host, sets a 1600 × 900 window, builds the prefabs and registers every
 * scene by name, each wrapped so that loading it prints a [scene name] line, and then boots. Run
 * turns one text command into input changes and frame steps: Press and Release each set the mouse
 * and advance exactly one frame, TryScene swaps the current scene root for another loaded
 * additively, and Show prints an object's state.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using level;

namespace Example
{
    /// <summary>
    /// The host: registers the scenes, starts scene 0 and runs the typed commands.
    /// </summary>
    public static class Game
    {
        /// <summary>Resets the engine, registers every scene and builds scene 0.</summary>
        public static void Start()
        {
            EngineHost.Reset();
            Screen.SetResolution(1600, 900, false);
            // Prefabs.Build runs before Boot, so the scene builders, which read Prefabs members,
            // find them already built.
            Prefabs.Build();
            Scene("base", BaseScene.Build);
            Scene("welcome", BaseScene.Welcome);
            Scene("title", TitleScene.Build);
            string[] tutorials = { LevelNames.tut01, LevelNames.tut02, LevelNames.tut03, LevelNames.tut04 };
            for (int i = 0; i < tutorials.Length; i++)
            {
                // number is declared inside the loop so that each lambda captures its own value.
                // Capturing i instead would give every lambda the final value 4.
                int number = i + 1;
                Scene(tutorials[i], () => TutorialScene.Build(number));
            }
            string[] levels = { LevelNames.level_1, LevelNames.level_2, LevelNames.level_3, LevelNames.level_4 };
            for (int i = 0; i < levels.Length; i++)
            {
                int number = i + 1;
                Scene(levels[i], () => LevelScene.Build(number, false));
                // The challenge is registered under the level's name plus _c and built with
                // challenge = true.
                Scene(levels[i] + "_c", () => LevelScene.Build(number, true));
            }
            EngineHost.Boot();
        }

        private static void Scene(string name, Action build)
        {
            EngineHost.RegisterScene(name, () =>
            {
                Console.WriteLine("[scene " + name + "]");
                build();
            });
        }

        /// <summary>Runs one command line; false when the line is not understood.</summary>
        public static bool Run(string line)
        {
            // A null separator array splits on whitespace, and empty entries are dropped. A blank
            // line or one starting with # counts as handled and does nothing.
            string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return true;
            float[] f;
            KeyCode key;
            switch (w[0])
            {
                // A click is a press and a release at the same point, which advances two frames.
                case "click":
                    if (!Numbers(w, 2, out f)) break;
                    Press(f[0], f[1]);
                    Release(f[0], f[1]);
                    return true;
                case "press":
                    if (!Numbers(w, 2, out f)) break;
                    Press(f[0], f[1]);
                    return true;
                case "release":
                    if (!Numbers(w, 2, out f)) break;
                    Release(f[0], f[1]);
                    return true;
                case "key":
                    // && binds tighter than ||, so the last clause requires down or up.
                    // Enum.TryParse also accepts numeric strings such as 999, which the IsDefined
                    // check then rejects.
                    if (w.Length < 3 || !Enum.TryParse(w[1], out key) || !Enum.IsDefined(key) || w[2] != "down" && w[2] != "up") break;
                    Input.SetKey(key, w[2] == "down");
                    return true;
                case "gyro":
                    if (!Numbers(w, 4, out f)) break;
                    // The four numbers are taken in the order x, y, z, w.
                    Input.gyro.attitude = new Quaternion(f[0], f[1], f[2], f[3]);
                    return true;
                case "wait":
                    if (!Numbers(w, 1, out f)) break;
                    EngineHost.Wait(f[0]);
                    return true;
                case "scene":
                    if (w.Length < 2 || !TryScene(w[1])) break;
                    return true;
                case "show":
                    // The remaining words are rejoined with spaces, so a name such as Main Camera
                    // still reaches Show whole.
                    Console.WriteLine(Show(string.Join(" ", w, 1, w.Length - 1)));
                    return true;
            }
            // Every case that breaks, because of missing or unparsable arguments or an unknown
            // word, ends here.
            Console.WriteLine("unknown command: " + line);
            return false;
        }

        /// <summary>
        /// Loads a scene additively to try one screen directly. The scene now on screen goes first,
        /// as a transition would take it: dispatcher cleared, root destroyed. False, with nothing done,
        /// for a level or challenge whose number area 0 does not hold.
        /// </summary>
        private static bool TryScene(string name)
        {
            Areas areas = Camera.main.GetComponent<Areas>();
            // For level_3_c the parts are level, 3 and c, giving number 3 and, because there are
            // more than two parts, a challenge. Names that do not start with level skip the range
            // check, while level_5 is rejected because area 0 holds four levels.
            string[] parts = name.Split('_');
            int number = 0;
            if (parts[0] == "level" && !(parts.Length > 1 && int.TryParse(parts[1], out number)
                && number >= 1 && number <= areas.areas[0].levels.levels.Length)) return false;
            Transform current = elsarex.ComponentInstances.Instance.SceneParent;
            if (current != null)
            {
                // The frame step lets the destroy take effect before the dispatcher is cleared.
                UnityEngine.Object.Destroy(current.gameObject);
                EngineHost.Step(EngineHost.FrameTime);
                Camera.main.GetComponent<syvefen.EventDispatcher>().clear();
            }
            // What the transition and a tap on the level or challenge tile would have recorded.
            elsarex.ComponentInstances.Instance.LevelLoaded = name;
            if (parts[0] == "level")
            {
                areas.currentSelect = 0;
                // setCurrentLvl takes a zero-based index, so level_3 becomes 2. A challenge name
                // marks the level selected as SUB_LVL_1, and a plain level name marks it 0.
                areas.setCurrentLvl(number - 1);
                areas.getCurrentArea().levels.getCurrent().selected = parts.Length > 2 ? Levels.Level.LEVEL_TYPE.SUB_LVL_1 : 0;
            }
            Application.LoadLevelAdditive(name);
            // currentScene is recorded, and one frame is stepped after the additive load.
            areas.currentScene = name;
            EngineHost.Step(EngineHost.FrameTime);
            return true;
        }

        /// <summary>True when the command word is followed by at least count numbers, read into f.</summary>
        private static bool Numbers(string[] w, int count, out float[] f)
        {
            // f is allocated even when parsing fails. w.Length <= count means fewer than count
            // values follow the command word; "click 1" has length 2 and fails. Extra words after
            // the values are ignored.
            f = new float[count];
            if (w.Length <= count) return false;
            for (int i = 0; i < count; i++)
                if (!float.TryParse(w[i + 1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out f[i])) return false;
            return true;
        }

        /// <summary>Mouse button 0 goes down at world point x,y for one frame.</summary>
        public static void Press(float x, float y)
        {
            Input.SetMouse(ToScreen(x, y), true);
            EngineHost.Step(EngineHost.FrameTime);
        }

        public static void Release(float x, float y)
        {
            // Release also advances one frame, so a press-release pair spans two frames.
            Input.SetMouse(ToScreen(x, y), false);
            EngineHost.Step(EngineHost.FrameTime);
        }

        private static Vector3 ToScreen(float x, float y)
        {
            Camera cam = Camera.main;
            if (cam != null) return cam.WorldToScreenPoint(new Vector3(x, y, 0));
            // Without a main camera, a 16 × 9 world view centred on the origin is assumed: (0, 0)
            // maps to the screen centre and x = 8 maps to (0.5 + 0.5) × width, the right edge.
            return new Vector3((x / 16f + 0.5f) * Screen.width, (y / 9f + 0.5f) * Screen.height, 0);
        }

        /// <summary>A scene object by name: active, position, sprite, animator state and the public fields.</summary>
        public static string Show(string name)
        {
            GameObject g = EngineHost.FindByName(name);
            if (g == null) return name + ": not found";
            StringBuilder sb = new StringBuilder();
            sb.Append(g.name).Append(" active=").Append(g.activeInHierarchy).Append(" pos=").Append(g.transform.position);
            // Scale is printed only when it differs from one.
            if (g.transform.localScale != Vector3.one) sb.Append(" scale=").Append(g.transform.localScale);
            SpriteRenderer r = g.GetComponent<SpriteRenderer>();
            if (r != null) sb.Append(" sprite=").Append(r.sprite == null ? "none" : r.sprite.name).Append(" alpha=").Append(r.color.a.ToString("F2", CultureInfo.InvariantCulture));
            Animator a = g.GetComponent<Animator>();
            if (a != null) sb.Append(" animator=").Append(a.stateName ?? "none").Append(a.enabled ? "" : " (disabled)");
            AudioSource audio = g.GetComponent<AudioSource>();
            if (audio != null) sb.Append(" clip=").Append(audio.clip == null ? "none" : audio.clip.name).Append(" volume=").Append(audio.volume.ToString("F2", CultureInfo.InvariantCulture)).Append(audio.isPlaying ? " playing" : " stopped");
            // Only MonoBehaviours are listed, each followed by its public instance fields,
            // inherited ones included.
            foreach (Component c in g.GetComponents<Component>())
            {
                if (!(c is MonoBehaviour)) continue;
                sb.Append("\n  ").Append(c.GetType().Name).Append(((Behaviour)c).enabled ? "" : " (disabled)").Append(':');
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    sb.Append(' ').Append(f.Name).Append('=').Append(Value(f.GetValue(c)));
                }
            }
            return sb.ToString();
        }

        private static string Value(object v)
        {
            if (v == null) return "null";
            // Unity's == on a destroyed object is true against null, so a destroyed reference
            // prints null rather than its name.
            if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
            if (v is string s) return "\"" + s + "\"";
            if (v is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
            // Arrays and lists print only their count; for example, four sprites print as [4].
            if (v is ICollection list) return "[" + list.Count + "]";
            // Classes from System namespaces use their own ToString, other classes print only
            // their type name, and value types are formatted with the invariant culture.
            if (v.GetType().IsClass && v.GetType().Namespace != null && v.GetType().Namespace.StartsWith("System")) return v.ToString();
            if (v.GetType().IsClass) return v.GetType().Name;
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}
