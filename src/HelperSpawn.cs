/*
 * Raises the sprite's alpha by deltaTime/spawnTime each frame, which is 2 per second with
 * spawnTime 0.5. When alpha reaches 1, it switches to the additive material with transparent
 * black, enables HelperMove so movement begins, and removes itself.
 */
using UnityEngine;

public class HelperSpawn : MonoBehaviour {
	private HelperMove helperMove;
	private SpriteRenderer spriteRenderer;
	public float spawnTime = 0.5f;
	public float waitingTime = 2.0f;
	public Material additavie;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
		helperMove = GetComponent<HelperMove> ();
	}
	
	// Update is called once per frame
	void Update () {
		Color tempColor = spriteRenderer.color;
		tempColor.a += (Time.deltaTime / spawnTime);
		if (tempColor.a >= 1.0f) {
			tempColor = Color.black;
			tempColor.a = 0.0f;
			spriteRenderer.material = additavie;
			spriteRenderer.color = tempColor;
			enabled = false;
			helperMove.enabled = true;
			Destroy(this);
		}
		spriteRenderer.color = tempColor;
	}
}
