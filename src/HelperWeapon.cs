/*
 * Holds the state of a helper fire button owned by one finger. canShot claims the finger for a
 * touch inside the sprite while idle, shoot sets the shooting state, canStop accepts only that
 * same finger inside the button while shooting, and stop returns both to idle.
 */
using UnityEngine;
using weapons;
using Utils;
using GPInterface;

public class HelperWeapon : MonoBehaviour {
    public IonWeapon weapon;

    public bool shooting;

    /// <summary>
    /// -1 means no finger owns the button.
    /// </summary>
    public int fingerId=-1;

    public void shoot()
    {
        shooting = true;
    }

    public bool inButton(Vector3 touchPosition)
    {
        return BoundaryCheck.checkBoundary(GetComponent<SpriteRenderer>().bounds, touchPosition);
    }

    public bool canShot(Vector3 touchPosition, int fingerId)
    {
        if (inButton(touchPosition) && !shooting) {
            this.fingerId = fingerId;
            return true;
        }
        return false;
    }

    public bool canStop(Vector3 touchPosition, int fingerId)
    {
        if (inButton(touchPosition) && fingerId == this.fingerId && shooting)
        {
            return true;
        }
        return false;
    }

    public bool isShooting()
    {
        return shooting;
    }

    public void stop()
    {
        fingerId = -1;
        shooting = false;
    }

}
