/*
 * Slides the object to a target point over several frames. moveTo stores the offset and picks one
 * of four per-quadrant step methods by the signs of that offset. Update calls the chosen method
 * each frame until it snaps the object onto goTo and clears callQuadrant, which ends the movement.
 */
using UnityEngine;

public class MoveMap : MonoBehaviour
{

    public Vector3 start = Vector3.zero;
    public Vector3 direction = Vector3.zero;
    public Vector3 goTo = Vector3.zero;

    public float speed;

    delegate void Quadrant();
    Quadrant callQuadrant;

	// Use this for initialization
	void Start () {
       
	}



	// Update is called once per frame
	void Update () {

        if (callQuadrant != null)
        {
            callQuadrant();
        }
	
	}

    public void firstQuadrant()
    {
        if (transform.position.x < goTo.x)
        {
            if (transform.position.y < goTo.y)
            {
                // Each step is the whole offset times speed times the frame time, so the trip
                // lasts about 1/speed seconds whatever the distance. An offset of 10 with speed 2
                // moves 20 units per second and arrives in 0.5 s. Translate works in local space
                // by default.
                transform.Translate(-direction * speed * Time.deltaTime);

            }
            else
            {
                // Snapping as soon as either axis reaches or passes the target keeps the last,
                // overshooting step from leaving the object beyond goTo.
                transform.position = goTo;
                callQuadrant = null;
            }
        }
        else
        {
            transform.position = goTo;
            callQuadrant = null;
        }
    }


    public void secondQuadrant()
    {
        if (transform.position.x > goTo.x)
        {
            if (transform.position.y < goTo.y)
            {
                transform.Translate(-direction * speed * Time.deltaTime);

            }
            else
            {
                transform.position = goTo;
                callQuadrant = null;
            }
        }
        else
        {
            transform.position = goTo;
            callQuadrant = null;
        }
    }

    public void thirdQuadrant()
    {
        if (transform.position.x > goTo.x)
        {
            if (transform.position.y > goTo.y)
            {
                transform.Translate(-direction * speed * Time.deltaTime);

            }
            else
            {
                transform.position = goTo;
                callQuadrant = null;
            }
        }
        else
        {
            transform.position = goTo;
            callQuadrant = null;
        }
    }

    public void fourthQuadrant()
    {
        if (transform.position.x < goTo.x)
        {
            if (transform.position.y > goTo.y)
            {
                transform.Translate(-direction * speed * Time.deltaTime);

            }
            else
            {

                transform.position = goTo;
                callQuadrant = null;
            }
        }
        else
        {
            transform.position = goTo;
            callQuadrant = null;
        }
    }


    public void getQuatdrant()
    {
        Vector3 invDirection = -direction;

        // A zero component counts as positive. A purely vertical move therefore picks
        // firstQuadrant or fourthQuadrant, whose x test fails at once, so the object snaps to goTo
        // on the first frame.
        if (invDirection.x >= 0)
        {
            if (invDirection.y >= 0)
            {
                callQuadrant = firstQuadrant;
            }
            else
            {
                callQuadrant = fourthQuadrant;
            }
        }
        else
        {

            if (invDirection.y >= 0)
            {
                callQuadrant = secondQuadrant;
            }
            else
            {
                callQuadrant = thirdQuadrant;
            }
        }
    }



    public void moveTo(Vector3 newPos)
    {
        start = transform.position;
        // direction points from the target to the start, which is why the quadrant test and the
        // steps negate it.
        direction = start - newPos;
        goTo = newPos;
        getQuatdrant();
  
    }

    public void moveBack()
    {
        start = transform.position;
        direction = -start;
    }
}
