using UnityEngine;

public class HudDigit : MonoBehaviour {

	public Sprite[] digits;
	public SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
	}

	/** set the dedicated digit via spriteRenderer 
	 * @param digit number 0..9
	 * */
	public void setDigit(int digit) {
		// The digit must be between 0 and 9, or the index goes past the sprite array.
		spriteRenderer.sprite = digits[digit];
	}
	
	// Update is called once per frame
	void Update () {
	}
}
