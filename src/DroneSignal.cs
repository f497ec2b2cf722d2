/*
 * Moves its object right at speed each frame, held just below emmiter's height, and destroys it
 * once no camera renders it.
 */
using UnityEngine;

public class DroneSignal : MonoBehaviour 
{
	public float speed;
	public Transform emmiter;

	void Start () 
	{
	
	}

	void Update () 
	{
		transform.Translate(Time.deltaTime * speed * Vector3.right);

		Vector3 v = transform.position;
		v.y = emmiter.position.y -0.025f;
		transform.position = v;
	}
	
	void OnBecameInvisible() 
	{
		Destroy(this.gameObject);
	}
}
