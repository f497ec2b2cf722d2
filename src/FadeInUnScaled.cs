/*
 * Fades a sprite's alpha on unscaled time, so it still runs while Time.timeScale is zero. fadeIn
 * activates the object and raises alpha to transparency. fadeOut lowers alpha and then deactivates
 * or destroys the object. Both share fadeInTimer, and disableOnFadeOut picks the direction.
 */
using UnityEngine;

public class FadeInUnScaled : MonoBehaviour {	
	public float fadeInTimer;
	public float fadeInTime = 1f;
	public float transparency = 0.5f;

	private SpriteRenderer spriteRenderer;
	private Color renderColor;

	public bool disableOnFadeOut = false;
	public bool deleteOnFinish = false;

	public bool enableAnimator = false;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
		renderColor = spriteRenderer.color;
	}

	/// <summary>
	/// If the object is disabled in the middle of a fade-out, it resumes as a fade-in with the
	/// timer at 1 when it is enabled again.
	/// </summary>
	void OnDisable ()
	{
		if (disableOnFadeOut) {
			disableOnFadeOut = false;
			fadeInTimer = 1f;
		}
		
	}

		public void fadeOut() 
	{
				Animator ani = GetComponent<Animator>();
				if(ani != null){
					ani.enabled = false;
				}
				fadeInTimer = fadeInTime ;
				disableOnFadeOut = true;

	}

	public void fadeIn() {
		Animator ani = GetComponent<Animator>();
		if(ani != null){
			ani.enabled = true;
		}
		gameObject.SetActive (true);
		
		fadeInTimer = fadeInTime;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(fadeInTimer > 0) {
			fadeInTimer -= Time.unscaledDeltaTime;
			if(!disableOnFadeOut){
				if(fadeInTimer <= 0){
					fadeInTimer = 0;
					renderColor.a = transparency;
				} else { 
					// Example: fadeInTime 1, transparency 0.5 and a timer of 0.4 give alpha 0.5 -
					// 0.2 = 0.3.
					renderColor.a = transparency - fadeInTimer*transparency/fadeInTime;
				}	
			} else
			{
				if(fadeInTimer <= 0){
					fadeInTimer = 0;
					renderColor.a = 0;
					if(deleteOnFinish)
					{
						Destroy(gameObject);
					} else {
						gameObject.SetActive (false);
					}
					disableOnFadeOut = false;
				} else { 
					// Alpha drops from transparency by the elapsed fraction. With fadeInTime 1 and
					// 0.25 elapsed, transparency 0.5 gives 0.25.
					renderColor.a = transparency - (fadeInTime-fadeInTimer)/fadeInTime;
				}	
			}
			spriteRenderer.color = renderColor;
		}
	}
	
}
