/*
 * Registers itself with the shared input hub under its zOrder and answers true to every touch and
 * mouse event while its GameObject is active. Because the hub stops at the first receiver that
 * returns true, in ascending zOrder order, receivers with a higher zOrder get no input while this
 * object is active. It unregisters on destroy.
 */
using UnityEngine;
using elsarex;

public class BackGroundTouch : MonoBehaviour, GPInterface.ITouchInput
{

    /// <summary>
    /// Used as the receiver's dictionary key in the input hub, so it must differ from every other
    /// receiver's zOrder, or addTouchReceiver throws on the duplicate key.
    /// </summary>
    public float zOrder;

    void Start()
    {
        ComponentInstances.Instance.MDeviceInput.addTouchReceiver(this, zOrder);
    }

    void OnDestroy() {
        // The hub clears this reference in its own OnDestroy, so when the hub is torn down first,
        // removal is skipped.
        if (ComponentInstances.Instance.MDeviceInput != null)
        {
            ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(zOrder);
        }
    }

    #region touch
    public bool touchBegan(Vector3 touchPosition, int fingerID)
    {
        return gameObject.activeSelf;
    }

    public bool touchMove(Vector3 touchPosition, int fingerID)
    {
        return gameObject.activeSelf;
    }

    public bool touchEnd(Vector3 touchPosition, int fingerID)
    {
        return gameObject.activeSelf;
    }
    #endregion

    #region keys
    public bool mouseDown(Vector3 touchPosition)
    {
        return gameObject.activeSelf;
    }


    public bool mouseMove(Vector3 touchPosition)
    {
        return gameObject.activeSelf;
    }

    public bool mouseUp(Vector3 touchPosition)
    {
        return gameObject.activeSelf;
    }
    #endregion

    public void breakIt()
    {
    }
}
