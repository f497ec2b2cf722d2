/*
 * Fades a sprite in to the transparency alpha, or out to zero, using unscaled time so the fade
 * runs while timeScale is 0. fadeInTimer counts down and disableOnFadeOut picks the mode. A
 * finished fade-in swaps to the additive material; a finished fade-out destroys or deactivates the
 * object.
 */
using UnityEngine;

public class UnscaledFadeInAddMaterial : MonoBehaviour {
	public float fadeInTime = 1.0f;
	public float fadeOutTime = 1.0f;
	public float transparency = 0.5f;
	public float fadeInTimer;
	
	private SpriteRenderer spriteRenderer;
	private Color renderColor;
	public bool disableOnFadeOut;
	public bool deleteOnFinish;
	public bool enableAnimator;
	private Material addidativeBlend;
	private Material spriteNormal;
	void Awake(){
		addidativeBlend = Resources.Load ("MA_MATERIALS/additiveblend") as Material;
	}
	void Start () {
		
		// fadeOut uses spriteRenderer, so it needs this to have run first.
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
		spriteNormal = spriteRenderer.material;
		renderColor = spriteRenderer.color;
	
	}
	/// <summary>
	/// SetActive(false) at the end of a fade-out runs this while the flag is still set. It then
	/// clears the flag and sets the timer to 1, so the next activation counts down as a fade-in.
	/// </summary>
	void OnDisable(){

		if (disableOnFadeOut) {
			disableOnFadeOut = false;
			fadeInTimer = 1.0f;
		}
	}
	public void fadeOut(){
		Animator a = GetComponent<Animator> ();
		if (a != null) {
			a.enabled = false;
		}
		// Restores the normal material and white before fading, so the fade-out starts white at the
		// set transparency.
		spriteRenderer.material = spriteNormal;
		spriteRenderer.color = Color.white;
		renderColor = Color.white;
		fadeInTimer = fadeOutTime;
		disableOnFadeOut = true;	
	}
	public void fadeIn(){
		Animator a = GetComponent<Animator> ();
		if (a != null) {
			a.enabled = true;
		}
		gameObject.SetActive (true);
		fadeInTimer = fadeInTime;		
	}
	void Update () {
		if(fadeInTimer > 0.0f){
			fadeInTimer -= Time.unscaledDeltaTime;
			if(!disableOnFadeOut){

				if(fadeInTimer <= 0.0f){
					spriteRenderer.material = addidativeBlend;
					fadeInTimer = 0.0f;
					renderColor = Color.black;
					renderColor.a = 0.0f; 
				}
				else{
					// Alpha rises from 0 to transparency; for example, transparency 0.5,
					// fadeInTime 1 and 0.25 s left give 0.375.
					renderColor.a = transparency - (fadeInTimer* transparency/ fadeInTime);
				}
			}
			else{// disabel on fadeout == true
				if(fadeInTimer <= 0.0f){
					fadeInTimer = 0.0f;
					renderColor.a = 0.0f;
					if(deleteOnFinish){
						Destroy(gameObject);
					}
					else{
						
						gameObject.SetActive(false);
					}
					disableOnFadeOut = false;
				}
				else{// fadeIntimer > 0.0f
					//fade out
					// Alpha falls linearly from transparency to 0 over fadeOutTime.
					renderColor.a = fadeInTimer * transparency / fadeOutTime;
					
				}
			}


			spriteRenderer.color = renderColor;
		}
	}
}
