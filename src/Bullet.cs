/*
 * Moves left at speed with a random downward slant chosen once in Start, and destroys itself once
 * off-screen.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
		private Vector3 direction = Vector3.left;

	public float speed = 3;
	
	void Start(){
		direction.y = Random.Range(-0.5f,-0.1f);
	}
		
	void Update()
	{
		transform.Translate(direction*speed*Time.deltaTime);
	}
	
	void OnBecameInvisible(){
     Destroy(this.gameObject);
	 	}
}
