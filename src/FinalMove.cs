using UnityEngine;

/// <summary>
/// Moves toward goal until it crosses y = 0, then continues straight left.
/// </summary>
public class FinalMove : MonoBehaviour 
{
	#region variables
	private delegate bool CheckIntersection();
	private delegate void MoveTo();

	public Vector3 start;
	private Vector3 direction;

	private CheckIntersection intersect;
	private MoveTo moveTo;

	public float nullX = -3.25f;
	public float speed = 1.5f;
	public float acc = 1.5f;

	private Vector3 goal = new Vector3(-5.5f, 0, 0);
	#endregion
	
	#region Runtime methods
	// Use this for initialization
	void Start()
	{
		start = transform.position;
		
		direction = goal - start;
		
		direction = direction.normalized;
		
		// The crossing test is chosen by the start side. A start at y = 0 triggers the switch to
		// moving left on the first frame.
		if(start.y >= 0)
		{
			intersect = checkAbove;
		}
		else
		{
			intersect = checkUnder;
		}
		
		moveTo = new MoveTo (moveToYZero);
	}
	
	// Update is called once per frame
	void Update()
	{
		moveTo ();
	}
	#endregion
	
	// first move step
	void moveToYZero ()
	{
		// speed and acc simply multiply, so with the defaults the object moves 2.25 units per
		// second.
		transform.Translate(speed * (direction) * Time.deltaTime * acc);
		
		if (intersect())
		{
			direction = Vector3.left;
			moveTo = new MoveTo (moveLeft);
		}
	}
	
	// second and final move step
	void moveLeft ()
	{
		transform.Translate(speed * (direction) * Time.deltaTime * acc);
	}

	// checks if it should use neg values for asymptote functions
	private bool checkAbove()
	{
		if (transform.position.y <= 0)
		{
			return true;
		}
		return false;
	}
	
	private bool checkUnder()
	{
		if (transform.position.y >= 0)
		{
			return true;
		}
		return false;
	}
}
