/*
 * Fades a sprite's alpha in Update through the fading delegate. It uses unscaled time, so fades
 * keep running while the game is paused. startFadeOut fades to zero at twice the speed, swaps in
 * the new sprite, then chains into a fade back to full alpha.
 */
using UnityEngine;

namespace title
{
    public class BriefingSprite : MonoBehaviour
    {

        SpriteRenderer spriteRenderer;
        public float speed;

        delegate void Fading();
        Fading fading;

        float toVal;

        Sprite toSet;

        void Start()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        public void startFadeIn(float a)
        {
            fading = fadeIn;
            toVal = a;
        }

        void fadeIn()
        {
            Color color = spriteRenderer.color;
            color.a += speed * Time.unscaledDeltaTime;

            if (color.a >= toVal)
            {
                color.a = toVal;
                fading = null;
            }

            spriteRenderer.color = color;
        }

        public void startFadeOut(Sprite newSprite)
        {
            toVal = 0;
            fading = fadeOut;
            toSet = newSprite;
        }

        void fadeOut()
        {
            Color color = spriteRenderer.color;
            // With speed 1, fading out from 1 takes 0.5 s and the following fade back in takes 1
            // s.
            color.a -= speed * Time.unscaledDeltaTime  * 2;

            if (color.a <= toVal)
            {
                color.a = toVal;
                spriteRenderer.sprite = toSet;
                startFadeIn(1f);

            }

            spriteRenderer.color = color;

        }

	    // Update is called once per frame
	    void Update () {
            if (fading != null)
            {
                fading();
            }
	    }
    }

}
