/*
 * One sprite holding two toggles, quit and mute. A press inside the sprite bounds toggles
 * whichever of the quit and mute points lies closer to the press. The mute toggle sets
 * AudioListener.volume to 0 or 1, and the quit toggle makes Update call Application.Quit.
 * updateButtons then picks one of four sprites from the two flags. Releases and moves are ignored.
 */
using UnityEngine;
using elsarex;

namespace title
{
    public class QuitMuteButtons : MonoBehaviour, GPInterface.ITouchInput
    {

        SpriteRenderer spriteRenderer;

        public Sprite[] buttonSprites; // 0,1,2,3 all, mute, quit, none

        public Vector3 quit;
        public Vector3 mute;

        bool quitB;
        [SerializeField]
        bool muteB;

        // Use this for initialization
        void Start()
        {
            ComponentInstances.Instance.TitleInput.addTouchReceiver(this, 1);
            spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
            // Only an exact volume of 0 counts as muted here. Start never clears the flag, so a
            // muteB set in the inspector also stays set.
            if (AudioListener.volume == 0)
            {
                muteB = true;
            }
            updateButtons();
        }

        // Update is called once per frame
        void Update()
        {
            if (quitB)
            {
                Application.Quit();
            }
        }


        // GPInterface
        public bool touchBegan(Vector3 touchPosition, int fingerID)
        {
            if (Utils.BoundaryCheck.checkBoundary(spriteRenderer.bounds, touchPosition))
            {
                handleButtonDown(touchPosition);
                return true;
            }
            else
            {
                return false;
            }
        }

        void handleButtonDown(Vector3 touchPosition)
        {
            float distToQuit = Vector3.Distance(quit, touchPosition);
            float distToMute = Vector3.Distance(mute, touchPosition);
            // Example with quit at (2,0,0), mute at (-2,0,0) and a press at (0.5,0,0): the
            // distances are 1.5 and 2.5, so quit toggles. A tie goes to mute.
            if (distToQuit < distToMute)
            {
                quitB = !quitB;
            }
            else
            {
                muteB = !muteB;
                if (muteB)
                {
                    AudioListener.volume = 0;
                }
                else
                {
                    AudioListener.volume = 1;
                }
            }

            updateButtons();
        }

        void updateButtons()
        {
            // The code uses index 0 when neither flag is set, 1 for mute only, 2 for quit only and
            // 3 for both.
            if (!quitB && !muteB)
            {
                spriteRenderer.sprite = buttonSprites[0];
            }
            else if (!quitB && muteB)
            {
                spriteRenderer.sprite = buttonSprites[1];
            }
            else if (quitB && !muteB)
            {
                spriteRenderer.sprite = buttonSprites[2];
            }
            else if (quitB && muteB)
            {
                spriteRenderer.sprite = buttonSprites[3];
            }
        }


        public bool touchMove(Vector3 touchPosition, int fingerID)
        {
            return false;
        }

        public bool touchEnd(Vector3 touchPosition, int fingerID)
        {
            return false;
        }


        public bool mouseDown(Vector3 touchPosition)
        {

            if (Utils.BoundaryCheck.checkBoundary(spriteRenderer.bounds, touchPosition))
            {
                handleButtonDown(touchPosition);
                return true;
            }

            return false;
        }

        public void breakIt()
        {

        }

        public bool mouseMove(Vector3 touchPosition)
        {
            return false;
        }

        public bool mouseUp(Vector3 touchPosition)
        {
            return false;
        }

    }

}
