/*
 * Brings the HUD in on the first weapon shot: each MoveIn in up and right is set moving at speed 1
 * toward its direction, the wave behaviour is enabled, and the component then unsubscribes and
 * destroys itself so later shots do nothing.
 */
using UnityEngine;
using Utils;
using syvefen;

public class MoveHudIn : MonoBehaviour {

    public MoveIn[] left;
    public MoveIn[] right;
    public MoveIn[] up;
    public MoveIn[] down;

    public MonoBehaviour wave;
    EventDispatcher eventDispatcher;
	// Use this for initialization
	void Start () {
        eventDispatcher = Camera.main.GetComponent<EventDispatcher>();
        eventDispatcher.getWEAPON_Dispatcher().subscribeShot(this);
	}

    void onShot(WEAPON_SHOT gEvent)
    {
        move();
        wave.enabled = true;
        // The zero-delay Invoke runs the unsubscribe and Destroy after onShot returns rather than
        // inside the dispatcher's call.
        Invoke("delteIT", 0);
    }

    void delteIT()
    {
        eventDispatcher.getWEAPON_Dispatcher().unbscribeShot(this);
        Destroy(this);
    }

    void move()
    {
        foreach (MoveIn moveIn in up)
        {
            moveIn.inMove = true;
            moveIn.speed = 1;
            moveIn.setDirection(MoveIn.Direction.UP);
        }

        foreach (MoveIn moveIn in right)
        {
            moveIn.inMove = true;
            moveIn.speed = 1;
            moveIn.setDirection(MoveIn.Direction.RIGHT);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
