using UnityEngine;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The level scenes level_1 … level_4 and their challenges level_1_c … level_4_c.
    /// </summary>
    public static class LevelScene
    {
        public static void Build(int level, bool challenge)
        {
            GameObject root = Obj("LevelRoot");
            Add<application.SceneHandler>(root, h =>
            {
                h.transitionTime = 1;
                h.nextLVL = challenge || level == 4 ? "" : "level_" + (level + 1);
            });
            Add<ParentOfScene>(root);
        }
    }
}
