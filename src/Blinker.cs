/*
 * Pulses a sprite: the timer climbs at half speed to 2.5, spawns a ring effect, then sinks back to
 * waittimer and climbs again.
 */
using UnityEngine;

public class Blinker : MonoBehaviour {	
	private float timer;
	private int i;
	public GameObject screen_fx_ring;
	public float waittimer = 2f;


	// Update is called once per frame
	protected  void Update ()
	{
		if(i == 0){
			timer += Time.deltaTime*0.5f;
			if(timer >= 2.5f){
				i = 1;
				Instantiate(screen_fx_ring, transform.position, transform.localRotation);
			}
		} else if(i == 1){
						timer -= Time.deltaTime*0.5f;
						if (timer <= waittimer){
								i = 0;
						}
		}
		// Only the excess over waittimer is shown. With the default 2, a peak of 2.5 gives RGB 0.5
		// and scale 1.5.
		if(timer >= waittimer){
			float tmper = timer-waittimer;
			GetComponent<SpriteRenderer>().color = new Color(tmper,tmper,tmper,0);
			transform.localScale = new Vector3(1+tmper,1+tmper,0);
		}
	}
}
