/*
 * Touch receiver, registered at zOrder 1.1 by default, that routes touches, mouse clicks and the
 * A/D keys to two WeaponButtons, cannon and beam. It tracks the one currently in use in shooting.
 * Touching one button while the other is firing, within hysterese seconds of the last shot, stops
 * the other and sends COMBO_FIRED instead of firing. A and D simulate clicks at fixed points, and
 * pressing one while the other is held sends a combo. breakIt stops both buttons.
 */
using UnityEngine;
using Utils;
using syvefen;

public class WeaponButtonHandler : MonoBehaviour, GPInterface.ITouchInput
{
    public WeaponButton cannon;
    public WeaponButton beam;
    /// <summary>
    /// Button most recently started. Move events are claimed only while it is still firing.
    /// </summary>
    public WeaponButton shooting;

    /*stores the time of the last shot, 
    if the time is consecutive enough it recognizes the combo attack and sends an event*/
    float lastShot = 0;

    public weapons.IonChain ionChain;

    EventDispatcher eventDispatcher;

    public float zOrder = 1.1f;
    /// <summary>
    /// Maximum gap in seconds between two shots for the second touch to count as a combo.
    /// </summary>
    public float hysterese = 0.2f;

    /// <summary>
    /// mouseDown tests these points with inButton, so they must lie inside the beam and cannon
    /// sprites for the keyboard to reach them.
    /// </summary>
    Vector3 posBeam = new Vector3(-7f, -3.5f, 0);
    Vector3 posCannon = new Vector3(7f, -3.5f, 0);

    // Use this for initialization
    void Start()
    {
        eventDispatcher = Camera.main.GetComponent<syvefen.EventDispatcher>();

        cannon.setWeapon(GetComponentInChildren<weapons.IonCannon>());
        beam.setWeapon(GetComponentInChildren<weapons.IonBeam>());
        elsarex.ComponentInstances.Instance.MDeviceInput.addTouchReceiver(this, zOrder);
    }

    // Update is called once per frame
    void Update()
    {
        #region Ifdown
        // Combo fires when one key goes down while the other is held. Because this branch comes
        // first, that second press does not also call mouseDown.
        if ((Input.GetKeyDown(KeyCode.A) && Input.GetKey(KeyCode.D)) || (Input.GetKey(KeyCode.A) && Input.GetKeyDown(KeyCode.D)) )
        {
            eventDispatcher.sendEvent(new syvefen.COMBO_FIRED(this.gameObject));
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
            mouseDown(posBeam);
        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            mouseUp(posBeam);
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            mouseDown(posCannon);
        }
        else if (Input.GetKeyUp(KeyCode.D))
        {
            mouseUp(posCannon);
        }
        #endregion
    }

    #region gesture control
    public bool touchBegan(Vector3 touchPosition, int fingerID)
    {
        // Both checks always run, and each one records fingerID on a button that is hit and idle.
        bool cannonExpects = cannon.canShot(touchPosition, fingerID);
        bool beamExpects = beam.canShot(touchPosition, fingerID);

        // A button acts only when exactly one was hit. A touch that lands on both, or on neither,
        // returns false.
        if (!cannonExpects && beamExpects)
        {
            /*
             * logic to accept combos
             */
            shooting = beam;
            if (cannon.isShooting())
            {
                cannon.stop();

                // Example: the cannon was fired at 10.00 s and the beam is touched at 10.15 s with
                // hysterese 0.2. Since 0.15 < 0.2, the cannon stops, COMBO_FIRED is sent, the beam
                // does not fire and lastShot is left unchanged. At 10.30 s the cannon would still
                // stop, but the beam would fire.
                if (Time.time - lastShot < hysterese)
                {
                    eventDispatcher.sendEvent(new syvefen.COMBO_FIRED(this.gameObject));
                    return true;
                }
            }

            beam.shoot();
            lastShot = Time.time;
            return true;
        }
        else if (cannonExpects && !beamExpects)
        {
            /*
             * logic to accept combos
             */
            shooting = cannon;
            if (beam.isShooting())
            {
                beam.stop();

                if (Time.time - lastShot < hysterese)
                {
                    eventDispatcher.sendEvent(new syvefen.COMBO_FIRED(this.gameObject));
                    return true;
                }
            }
            cannon.shoot();
            lastShot = Time.time;
            return true;
        }
        return false;
    }

    public bool touchMove(Vector3 touchPosition, int fingerID)
    {
        if (shooting != null)
        {
            return shooting.isShooting();
        }

        return false;
    }

    public bool touchEnd(Vector3 touchPosition, int fingerID)
    {
        bool cannonExpects = cannon.canStop(touchPosition, fingerID);
        bool beamExpects = beam.canStop(touchPosition, fingerID);

        if (!cannonExpects && beamExpects)
        {
            // Clearing shooting makes later move events fall through to lower-priority receivers.
            shooting = null;
            beam.stop();
            return true;
        }
        else if (cannonExpects && !beamExpects)
        {
            shooting = null;
            cannon.stop();
            return true;
        }
        else if (cannonExpects && beamExpects)
        {
            // Both buttons claim this finger, so the event is consumed without stopping either
            // one.
            return true;
        }
        return false;
    }
    #endregion

    #region mouse or keyboard control

    public bool mouseDown(Vector3 touchPosition)
    {
        // The cannon wins if the point lies inside both sprites. Mouse input bypasses the combo
        // and fingerId logic.
        if (cannon.inButton(touchPosition))
        {
            cannon.shoot();
            shooting = cannon;
            return true;
        }
        else if (beam.inButton(touchPosition))
        {
            beam.shoot();
            shooting = beam;
            return true;
        }
        // A click outside both buttons clears shooting, so the matching mouseUp is not claimed.
        shooting = null;
        return false;
    }

    public bool mouseMove(Vector3 touchPosition)
    {
        if (shooting != null)
        {
            return shooting.isShooting();
        }

        return false;
    }

    public bool mouseUp(Vector3 touchPosition){

        if (shooting != null)
        {
            // Stops the pressed button wherever the release happens.
            shooting.stop();
            return true;
        }

        return false;
    }
    #endregion

    public void breakIt()
    {
        cannon.stop();
        beam.stop();
        shooting = null;
    }
}
