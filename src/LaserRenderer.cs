/*
 * Sets the alpha of every laser sprite to upper (150/255, about 0.59) or down (90/255, about
 * 0.35), copying the first sprite's RGB onto all of them; laserAts must not be empty.
 */
using UnityEngine;

public class LaserRenderer : MonoBehaviour {
	public SpriteRenderer[] laserAts;
	public float upper = 150.0f/255.0f;
	public float down = 90.0f/255.0f;

	public void setAlphaUp(){
		Color color = laserAts [0].color;
		color.a = upper;
		foreach (SpriteRenderer laserAt in laserAts) {
			laserAt.color = color;		
		}
	}
	public void setAlphaDown(){
		Color color = laserAts [0].color;
		color.a = down;
		foreach (SpriteRenderer laserAt in laserAts) {
			laserAt.color = color;		
		}
	}
	
}
