/*
 * Makes a sprite a one-shot activation button on the shared device input, registered at zOrder 2.1
 * from Start until OnDestroy. A hit inside the sprite's bounds shows the pressed sprite and plays
 * a sound. A touch activates on press, firing the "active" animator trigger and enabling
 * startScene, and unregisters when the same finger lifts. A mouse press only sets isDown, and
 * activation and unregistering wait for the release.
 */
using UnityEngine;
using GPInterface;
using elsarex;
using Utils;

public class ActivateComboButton : MonoBehaviour, ITouchInput
{

    public MonoBehaviour startScene;

    public bool isDown;

    public SpriteRenderer spriteRenderer;
    public Sprite pressed;
    public Sprite normal;

    /// <summary>
    /// Finger that began the press; touchEnd ignores ends from any other finger.
    /// </summary>
    int fingerId;        // who pressed the button

    /// <summary>
    /// Key used both to register and to remove this receiver, so Start, touchEnd, mouseUp and
    /// OnDestroy must agree on it.
    /// </summary>
    float zOrder = 2.1f;
    // Use this for initialization
    void Start()
    {
        ComponentInstances.Instance.MDeviceInput.addTouchReceiver(this, zOrder);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(zOrder);
    }
  
    #region ITouchInput implementation
    public bool touchBegan(Vector3 touchPosition, int fingerID)
    {
        if (BoundaryCheck.checkBoundary(spriteRenderer.bounds, touchPosition))
        {
            spriteRenderer.sprite = pressed;
            fingerId = fingerID;

            inside();

            SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "mecha");

            return true;
        }
        return false;
    }

    public bool touchMove(Vector3 touchPosition, int fingerID)
    {
        return false;
    }

    public bool touchEnd(Vector3 touchPosition, int fingerID)
    {
        if (fingerID == fingerId)
        {
            // Unregistering here means the button takes no further input after one press.
            ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(zOrder);
            return true;
        }
        return false;
    }

    public bool mouseDown(Vector3 touchPosition)
    {
        if (BoundaryCheck.checkBoundary(spriteRenderer.bounds, touchPosition))
        {
            spriteRenderer.sprite = pressed;
            isDown = true;
            SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "mecha");
            return true;
        }
        return false;
    }

    public bool mouseMove(Vector3 touchPosition)
    {
        return false;
    }


    public bool mouseUp(Vector3 touchPosition)
    {
        if (isDown)
        {
            inside();
            ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(zOrder);
            return isDown;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Shared by the touch press and the mouse release paths; needs an Animator on this GameObject
    /// with an "active" trigger.
    /// </summary>
    void inside()
    {
        Animator animator = GetComponent<Animator>();
        animator.SetTrigger(Animator.StringToHash("active"));

        startScene.enabled = true;
    }

    public void breakIt()
    {

    }
}
