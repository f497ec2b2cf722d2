using UnityEngine;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The music starter and the sound tester a scene holds; the scene builders place them.
    /// </summary>
    public static class Music
    {
        /// <summary>A child that starts the BGM clip named label when the scene starts.</summary>
        public static GameObject Starter(GameObject parent, string label)
        {
            GameObject starter = Obj("BGMStarter", parent);
            Add<BGMStarter>(starter, s =>
            {
                s.bgm1 = label;
                s.autoplay1 = true;
            });
            return starter;
        }

        /// <summary>
        /// A 1 × 1 button at x,y: a click plays the sound name from the SFX container category, or
        /// switches the music to the clip name when category is "BGM".
        /// </summary>
        public static GameObject Tester(GameObject parent, float x, float y, string category, string name)
        {
            GameObject tester = Obj("SoundTester", parent, x, y);
            Sprite(tester, "sound_tester");
            Add<BoxCollider2D>(tester);
            Add<SoundTester>(tester, t =>
            {
                t.clipCategory = category;
                t.clipName = name;
            });
            return tester;
        }
    }
}
