/*
 * Moves a beam rightward at speed each frame, pins its height to the emitter's, and destroys it
 * once x passes 10.
 */
using UnityEngine;

public class IonBeamMove : MonoBehaviour {
	public float speed;
	private Transform emitterPos;
	void Start () {
		emitterPos = GameObject.FindGameObjectWithTag("emitter").GetComponentInChildren<Transform>();
	}
		// Update is called once per frame
	void Update () {
		
		if(transform.position.x > 10) {
			Destroy(gameObject);
		}
		
		Vector3 temp = transform.position;
		temp.y = emitterPos.position.y;
		transform.position = temp;		
		
		transform.Translate(Vector3.right * Time.deltaTime * speed);
		}
}
