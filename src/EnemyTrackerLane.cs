/*
 * Shows a sprite for a given number of seconds and then clears it; a new sprite cancels the
 * pending clear.
 */
using UnityEngine;

public class EnemyTrackerLane : MonoBehaviour {

	public SpriteRenderer spriteRenderer;
	
	public void incomingSprite(Sprite sprite, float time) {
		
		spriteRenderer.sprite = sprite;
		
		//cancel existing CD's
		CancelInvoke();
		
		//reset to nothing
		Invoke("normaleSprite", time);
	}
	
	public void normaleSprite() {
		spriteRenderer.sprite = null;
	}
}
