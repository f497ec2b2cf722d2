/*
 * An extension method that reparents a GameObject under ComponentInstances.Instance.SceneParent.
 */
using UnityEngine;

namespace elsarex
{
public static class MoveToSceneParent {
        public static void moveToScene(this GameObject go){
            go.transform.parent = ComponentInstances.Instance.SceneParent;
        }
}
}
