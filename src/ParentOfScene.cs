/*
 * Registers this transform as the shared scene parent on Awake. On Start it runs this object's
 * TransScreen transition when a BG-tagged object exists, unless the object is marked welcome.
 */
using UnityEngine;

public class ParentOfScene : MonoBehaviour
{
    public bool welcome = false;

    void Awake()
    {
        elsarex.ComponentInstances.Instance.SceneParent = this.transform;
    }
    void Start()
    {
        if (welcome) 
            return;

        var t = GameObject.FindGameObjectWithTag("BG");
        if (t != null)
        {
            var trans = GetComponent<TransScreen>();
            if(trans != null)
                trans.trans();
        }
    }
}
