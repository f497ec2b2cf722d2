using UnityEngine;

/// <summary>
/// Hits the player fireHits times, once every hitTimer seconds, with the first hit one interval
/// after Start.
/// </summary>
public class ChallengeHits : MonoBehaviour {
	private PlayerLife	playerLife;
	int hitCounter;
	public int fireHits = 2;
	public float hitTimer = 1f;

	// Use this for initialization
	void Start () {

		playerLife = GetComponent<PlayerLife>();
		Invoke("hitNow" , hitTimer);
	}
	
	void hitNow(){
		playerLife.gotAttacked( );
		hitCounter++;
		// With fireHits 2 and hitTimer 1, hits land at 1s and 2s. At fireHits 0 or less, one hit
		// still lands.
		if(hitCounter < fireHits) Invoke("hitNow" , hitTimer);
	}

	// Update is called once per frame
	void Update () {
	}
}
