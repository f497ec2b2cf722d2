/*
 * Fades this sprite's alpha by speed per unscaled second through the fading step that Update runs.
 * startFadeIn raises alpha to a target and stops there. startFadeOut lowers it to zero and then
 * deactivates the object. Both first pass the same request on to every SimpleFade in fadeToo.
 */
using UnityEngine;

public class SimpleFade : MonoBehaviour {
		SpriteRenderer spriteRenderer;

		private delegate void Fading ();
		public SimpleFade[] fadeToo;
		public float speed;

		private	 Fading fading;
		private float toVal;
	
		void Start ()
		{
				spriteRenderer = GetComponent<SpriteRenderer> ();
		}

		public void startFadeIn (float a)
		{
				// An inactive object ignores the request, which is why fadeToo entries are
				// activated before being told to fade in.
				if (!gameObject.activeSelf) {						
						return;
				}
				foreach(SimpleFade f in  fadeToo){
						f.gameObject.SetActive(true); 
						f.startFadeIn(a);
				}
				fading = fadeIn;
				toVal = a;
		}

		void fadeIn ()
		{
				Color fromRGB = spriteRenderer.color;
				fromRGB.a += speed * Time.unscaledDeltaTime;

				
				if (fromRGB.a >= toVal) {
						fromRGB.a = toVal;
						fading = null;
				}
			
				spriteRenderer.color = fromRGB;

		}

		public void startFadeOut ()
		{
				foreach(SimpleFade f in  fadeToo){
						f.startFadeOut();
				}
				toVal = 0;
				fading = fadeOut;
		}

		void fadeOut ()
		{


				Color fromRGB = spriteRenderer.color;
				fromRGB.a -= speed * Time.unscaledDeltaTime;
			
		
				if (fromRGB.a <= toVal) {
						fromRGB.a = toVal;
					fading = null;
						gameObject.SetActive (false);
						}


				spriteRenderer.color = fromRGB;
	
		}


	
	
		// Update is called once per frame
		void Update ()
		{
				if(fading != null) {
					fading();
				}
		}






}
