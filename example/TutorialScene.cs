using UnityEngine;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The tutorial scenes tut_01 … tut_04.
    /// </summary>
    public static class TutorialScene
    {
        /// <summary>Builds the tutorial prefabs once at start.</summary>
        public static void BuildPrefabs()
        {
        }

        /// <summary>Builds tutorial number (1 to 4).</summary>
        public static void Build(int number)
        {
            GameObject root = Obj("TutorialRoot");
            Add<tutorial.TutorialSceneHandler>(root, h =>
            {
                h.transitionTime = 1;
                h.nextLVL = number < 4 ? "tut_0" + (number + 1) : "title";
            });
            Add<ParentOfScene>(root);
        }
    }
}
