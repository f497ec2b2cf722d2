using UnityEngine;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The title map.
    /// </summary>
    public static class TitleScene
    {
        public static void Build()
        {
            GameObject root = Obj("TitleRoot");
            Add<title.TitleScreenHandler>(root, h => h.transitionTime = 1);
            Add<ParentOfScene>(root);
        }
    }
}
