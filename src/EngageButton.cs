/*
 * Turns a sprite into a press-and-release button that starts a level transition. A touchBegan or
 * mouseDown inside the sprite bounds plays a click sound and arms pressedState. The matching
 * touchEnd or mouseUp then calls left(), which disables the component and sends a GAME_TRANS event
 * carrying the name given to setNameNextLvl. setNameNextLvl has to be called before the release,
 * because left() reads nextLvlName at that moment.
 */
using UnityEngine;

public class EngageButton : MonoBehaviour, GPInterface.ITouchInput
{

    syvefen.EventDispatcher eventDispatcher;

    SpriteRenderer spriteRenderer;


    public Animator animator;

    bool pressedState;

    string nextLvlName;

	// Use this for initialization
	void Start () {
        // The dispatcher is searched on the main camera and its children. left() sends through it,
        // so the lookup has to succeed before a release.
        eventDispatcher = Camera.main.GetComponentInChildren<syvefen.EventDispatcher>();
        spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
        animator = GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setNameNextLvl(string name)
    {
        nextLvlName = name;
    }



    public bool touchBegan(Vector3 touchPosition, int fingerID)
    {
        if (Utils.BoundaryCheck.checkBoundary(spriteRenderer.bounds, touchPosition) && gameObject.activeSelf && enabled)
        {
            pressed();
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The release is not bounds-checked: once the button is armed, lifting anywhere on screen
    /// fires the transition. Returning true reports the event as consumed.
    /// </summary>
    public bool touchEnd(Vector3 touchPosition, int fingerID)
    {
        if (pressedState && gameObject.activeSelf)
        {
            left();
            return true;
        }
        else
        {
            return false;
        }
    }


    public bool mouseDown(Vector3 touchPosition)
    {
        // Also checks enabled, as touchBegan does, because left() disables the component so a
        // second click cannot fire again.
        if (Utils.BoundaryCheck.checkBoundary(spriteRenderer.bounds, touchPosition) && gameObject.activeSelf && enabled)
        {
            pressed();
            return true;
        }
        else
        {
            return false;
        }
    }

    void pressed()
    {
        SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "mecha");
        pressedState = true;
    }

    public bool mouseUp(Vector3 touchPosition)
    {
        if (pressedState && gameObject.activeSelf)
        {
            left();
            return true;
        }
        else
        {
            return false;
        }
    }

    void left()
    {
        // Disabling first makes the enabled checks in touchBegan and mouseDown reject any further
        // press, so the event is sent at most once until the component is enabled again.
        enabled = false;
        pressedState = false;
        eventDispatcher.sendEvent(new syvefen.GAME_TRANS(gameObject, nextLvlName));
    }

    public void breakIt()
    {
        
    }

    public bool mouseMove(Vector3 touchPosition)
    {
        return false;
    }

    public bool touchMove(Vector3 touchPosition, int fingerID)
    {
        return false;
    }
}
