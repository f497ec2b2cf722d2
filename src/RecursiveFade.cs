/*
 * Fades every SpriteRenderer in this hierarchy together on unscaled time. fadeIn switches child
 * animators on, activates the object and raises alpha to 1. fadeOut switches them off and lowers
 * alpha to 0, then deactivates the object or, with deleteOnFinish, destroys it. Setting fire
 * starts fadeOut on the next Update. Only alpha changes, and each renderer keeps the RGB captured
 * in Start.
 */
using UnityEngine;

public class RecursiveFade : MonoBehaviour
{	
		public float fadeInTimer;
		public float fadeInTime = 1f;
		private float transparency = 1f;
		
		private SpriteRenderer[] spriteRenderer;
		private Color[] renderColor;
		
		public bool disableOnFadeOut = false;
		public bool deleteOnFinish = false;
		
		public bool enableAnimator = false;
		
		// Use this for initialization
		void Start ()
		{
				// Passing true includes inactive children, so renderers hidden at Start are still
				// faded later.
				spriteRenderer = GetComponentsInChildren<SpriteRenderer> (true);
				renderColor = new Color[spriteRenderer.Length];
				for (int k=0; k<spriteRenderer.Length; k++)
					renderColor [k] = spriteRenderer [k].color;

		}
		
		void OnDisable ()
		{
				// A fade-out cut short by disabling turns into a fade-in with the timer at 1 when
				// the object is enabled again.
				if (disableOnFadeOut) {
						disableOnFadeOut = false;
						fadeInTimer = 1f;
				}
		
		}
		public bool fire = false;
		public void fadeOut ()
		{
				Animator[] ani = GetComponentsInChildren<Animator> ();
				foreach (Animator a in ani) {
						a.enabled = false;
				}
				fadeInTimer = fadeInTime;
				disableOnFadeOut = true;
	
		}
		
		public void fadeIn ()
		{
				Animator[] ani = GetComponentsInChildren<Animator> ();
				foreach (Animator a in ani) {
						a.enabled = true;
				}
				gameObject.SetActive (true);
		
				fadeInTimer = fadeInTime;
		}


		// Update is called once per frame
		void Update ()
		{
				if (fire) {
						fadeOut ();
						fire = false;
				}
		
				if (fadeInTimer > 0) {
						fadeInTimer -= Time.unscaledDeltaTime;
						if (!disableOnFadeOut) {
								if (fadeInTimer <= 0) {
										fadeInTimer = 0;
										for (int k=0; k<spriteRenderer.Length; k++)
												renderColor [k].a = transparency;									
					
								} else { 
										// Example: fadeInTime 2 with 0.5 left gives alpha 1 - 0.25
										// = 0.75.
										float c = transparency - fadeInTimer * transparency / fadeInTime;
										for (int k=0; k<spriteRenderer.Length; k++)
												renderColor [k].a = c;
					
								}	
						} else {
								if (fadeInTimer <= 0) {
										fadeInTimer = 0;
					
										for (int k = 0; k < spriteRenderer.Length; k++)
												renderColor [k].a = 0;
					
										if (deleteOnFinish) {
												Destroy (gameObject);
										} else {
												gameObject.SetActive (false);
										}
										disableOnFadeOut = false;
								} else { 
										float b = transparency- (fadeInTime - fadeInTimer) / fadeInTime;
										for (int k=0; k<spriteRenderer.Length; k++)
												renderColor [k].a = b;
								}
						}
						for (int k=0; k<spriteRenderer.Length; k++)
								spriteRenderer [k].color = renderColor [k];
				}
		}
	
}
