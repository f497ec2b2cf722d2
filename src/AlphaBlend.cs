/*
 * Fades a sprite's red, green and blue channels together as one grey level, stepping it by
 * Time.deltaTime * speed each frame. Nothing runs until startBlend switches to BLEND, which raises
 * the level and clamps it at 1; NORMAL lowers it and returns to STAY once it reaches 0.
 */
using UnityEngine;

public class AlphaBlend : MonoBehaviour {

	private SpriteRenderer spriteRenderer;
	private Blend blender = Blend.STAY;
	public float current = 0;
	public float speed = 1;

	public enum Blend {
		BLEND,
		NORMAL,
		STAY
	}

	void Start () {
		spriteRenderer = this.GetComponent<SpriteRenderer>();
	}

	public void startBlend() {
		blender = Blend.BLEND;
		current = spriteRenderer.color.r;
	}

	private void blend() {

		// The red channel is read again every frame, so a colour changed elsewhere restarts the
		// ramp from there; for example r 0.5, speed 2 and deltaTime 0.1 give 0.7.
		current = spriteRenderer.color.r;

		//step away
		current += Time.deltaTime * speed;

		Color color = spriteRenderer.color;

		if (current >= 1) {
			color.b = 1;
			color.g = 1;
			color.r = 1;
		} else {
			color.b = current;
			color.g = current;
			color.r=current;
		}

		spriteRenderer.color = color;
	}

	private void normal() {

		current = spriteRenderer.color.r;

		//step away
		current -= Time.deltaTime * speed;

		Color color = spriteRenderer.color;

		if (current <= 0) {
			color.b = 0;
			color.g = 0;
			color.r = 0;
			blender = Blend.STAY;
		} else {
			color.b = current;
			color.g = current;
			color.r=current;
		}

		spriteRenderer.color = color;
	}

	void Update () {
		
		switch (blender) {
		
			case Blend.BLEND: blend(); break;
			case Blend.NORMAL: normal(); break;
		}
		
	}
}
