/*
 * Sprite button that wraps an IonWeapon. shoot switches to sprite states[1], plays a sound and
 * starts the weapon when canShotPublic is set; stop reverses these steps. canShot and canStop tie
 * a press to the finger that began it. states must hold at least two sprites.
 */
using UnityEngine;
using Utils;

public class WeaponButton : MonoBehaviour
{
    const string soundContainter = "touch";
    const string soundName = "mecha";
    public Sprite[] states;
    private SpriteRenderer spriteRenderer;
    public weapons.IonWeapon weapon;
    public bool shooting = false;

    /// <summary>
    /// -1 means no finger owns the button.
    /// </summary>
    public int fingerId = -1;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    #region start stop
    public void shoot()
    {
        shooting = true;
        spriteRenderer.sprite = states[1];

        SoundContainer.playAudioClip(SOUND_TYPE.SFX, soundContainter, soundName);
        // The sprite change and sound happen even when canShotPublic is false; only the weapon
        // call is skipped.
        if (canShotPublic) {
            weapon.startShot();
        }
    }

    public bool inButton(Vector3 touchPosition)
    {
        return BoundaryCheck.checkBoundary(GetComponent<SpriteRenderer>().bounds, touchPosition);
    }

    public bool canShot(Vector3 touchPosition, int fingerId)
    {
        // The finger is recorded only when the button is idle, so a second finger cannot take over
        // a button that is already firing.
        if (inButton(touchPosition) && !shooting)
        {
            this.fingerId = fingerId;
            return true;
        }
        return false;
    }

    public bool canStop(Vector3 touchPosition, int fingerId)
    {
        // Position is ignored here, so the owning finger can lift anywhere to stop the button.
        if (fingerId == this.fingerId && shooting)
        {
            return true;
        }
        return false;
    }

    public bool isShooting() {
        return shooting;
    }

    public void stop()
    {
        fingerId = -1;
        shooting = false;
        if(canShotPublic){weapon.stopShot();}
        spriteRenderer.sprite = states[0];
    }
    #endregion

    public weapons.IonWeapon getWeapon()
    {
        return weapon;
    }

    public void setWeapon(weapons.IonWeapon weapon) {
        this.weapon = weapon;
    }

    public bool canShotPublic = true;

    public bool isGetShooting()
    {
        return shooting;
    }
}
