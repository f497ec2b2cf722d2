using UnityEngine;

public class IonCannonMove : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Destroys the projectile after it passes x = 15.
		if(transform.position.x > 15) {
			Destroy(gameObject);
		}
		
		// Moves in world space, so the object's rotation does not bend its path.
		transform.Translate(Vector3.right * Time.deltaTime * speed, Space.World);
	}
}
