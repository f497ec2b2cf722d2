using UnityEngine;

public class ParticleLookAt : MonoBehaviour {

	public Vector3 hud;

	private ParticleSystem ps;

	// Use this for initialization
	void Start () {
		ps = GetComponent<ParticleSystem>();

		//destroy self
		Destroy(this.gameObject, ps.duration + 2f);

		transform.LookAt(hud);

	}
}
