/*
 * Moves an object left with a random vertical slope, reverses its horizontal direction and speeds
 * up on each "track" hit, and swaps itself for an explosion once it passes 2.5 units above or
 * below zero.
 */
using UnityEngine;
using elsarex;

public class BeetleDeathPhysics : MonoBehaviour 
{
	#region variables
	public float speedBoost;
	public GameObject explosion;
	public float speed = 3f;
	private Vector3 direction = Vector3.left;
	#endregion

	#region Runtime methods
	// Use this for initialization
	void Start () 
	{
		float stepThing = Random.Range(0.5f, 1f);
		// Integer Random.Range excludes its upper bound, so this is 0 or 1, giving an upward or
		// downward slope of 0.5 to 1.
		int shouldChange = Random.Range(0, 2);
		switch (shouldChange)
		{
		case 0:
			direction.y = stepThing*1;
			break;
		case 1:
			direction.y = stepThing*-1;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Mathf.Abs(transform.position.y) > 2.5f)
		{
			Destroy(gameObject);
			MoveToSceneParent.moveToScene(Instantiate(explosion, transform.position, new Quaternion()) as GameObject);
		}
		else
		{
			transform.Translate(direction * speed * Time.deltaTime);
		}
	}
	#endregion
	
	private void OnTriggerEnter2D (Collider2D col)
	{
		if(col.tag == "track")
		{
			// Only x flips, so the object keeps its vertical drift after each bounce.
			direction.x *= -1;
			speed += speedBoost;
		}
	}
}
