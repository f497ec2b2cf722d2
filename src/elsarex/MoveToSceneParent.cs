using UnityEngine;

namespace elsarex
{
public class MoveToSceneParent {
        /// <summary>
        /// Needs ComponentInstances.Instance to exist; spawned objects go under the shared scene
        /// parent.
        /// </summary>
        public static void moveToScene(GameObject go){
            go.transform.parent = ComponentInstances.Instance.SceneParent;
        }
}
}
