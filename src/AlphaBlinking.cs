using UnityEngine;

/// <summary>
/// Blinks a sprite's RGB between black and a reference color with a blink material, while
/// SimpleFade on the same object is switched off.
/// </summary>
public class AlphaBlinking : MonoBehaviour {
		private SpriteRenderer spriteRenderer;

		public Color currentColor;

		public Color baseColor;

		public Material normalMat;
		public Material blinkMat;

		public float speed = 1f;
	
		private delegate void BlinkerC ();

		private BlinkerC blink;

		// Use this for initialization
		void Start () {
		}

		public void startBlink (Color reference)
		{
				// The renderer is fetched here rather than in Start, so blinking works even if
				// this is called before Start runs.
				spriteRenderer = GetComponent<SpriteRenderer>();
				enabled = true;		
				baseColor = reference;	
				// Starts from fully transparent black, so the first phase always ramps upward.
				spriteRenderer.color = new Color (0, 0, 0, 0);
				currentColor = spriteRenderer.color;
				spriteRenderer.material = blinkMat;

				blink = blinkUP;	

				GetComponent<SimpleFade> ().enabled = false;

		}

		public void stopBlink ()
		{
				spriteRenderer = GetComponent<SpriteRenderer>();
				// Disabling the component stops Update, so the blink delegate no longer runs even
				// before it is cleared.
				enabled = false;		
				spriteRenderer.color = new Color (1, 1, 1, 1);
				currentColor = spriteRenderer.color;
				spriteRenderer.material = normalMat;

				blink = null;

				GetComponent<SimpleFade> ().enabled = true;
		}

		private void blinkUP ()
		{
	
				currentColor = spriteRenderer.color;			
				currentColor.r += Time.deltaTime * speed * baseColor.r;
				currentColor.g += Time.deltaTime * speed * baseColor.g;
				currentColor.b += Time.deltaTime * speed * baseColor.b;
						
				Color t = spriteRenderer.color;
				// The upward phase ends once every channel has reached its reference value; a zero
				// channel in baseColor counts as reached from the start.
				if (currentColor.r >= baseColor.r && currentColor.g >= baseColor.g && currentColor.b >= baseColor.b) {
						t = baseColor;
						currentColor = baseColor;
						blink = blinkDown;
				}
				else {
						t = currentColor;
				}									
				spriteRenderer.color = t;

		}

		private void blinkDown ()
		{

				currentColor = spriteRenderer.color;			
				currentColor.r -= Time.deltaTime * speed * baseColor.r;
				currentColor.g -= Time.deltaTime * speed * baseColor.g;
				currentColor.b -= Time.deltaTime * speed * baseColor.b;
		
			
				Color t = spriteRenderer.color;
				// Once every channel is down to zero the color snaps to transparent black and the
				// direction turns around.
				if (currentColor.r <= 0 && currentColor.g <= 0 && currentColor.b <= 0) {
						t = new Color (0, 0, 0, 0);
						currentColor = t;
						blink = blinkUP;
				}
				else {
						t = currentColor;
				}							
					
				spriteRenderer.color = t;
		
		}

		// Update is called once per frame
		void Update () {

				if (blink != null) {
						blink ();
				}
		}



}
