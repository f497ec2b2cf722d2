/*
 * Uses the same hold-for-three-seconds logic as SecretButton, but the timed call reloads the scene
 * at build index 0 instead of unlocking levels. It registers with tsi at priority 10.1 instead of
 * 10.
 */
using UnityEngine;

namespace title
{
    public class SecretButton2 : MonoBehaviour, GPInterface.ITouchInput
    {

        public SelectAreas selectAreas;

        SpriteRenderer spriteRenderer;

        Areas areas;

        public TileScreenInput tsi;

        public bool triggered = false;

        public bool locked = true;

        int fingerID = int.MinValue;

        // Use this for initialization
        void Start()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            areas = Camera.main.GetComponent<Areas>();

            tsi.addTouchReceiver(this, 10.1f);
        }

        public void resetGame()
        {
            // Loading build index 0 replaces the current scene and its objects.
            Application.LoadLevel(0);
        }



        public bool touchBegan(Vector3 touchPosition, int fingerID)
        {

            if (Utils.BoundaryCheck.checkBoundary(spriteRenderer.bounds, touchPosition))
            {
                this.fingerID = fingerID;
                triggered = true;
                // The finger ID is stored so that a release from a different finger does not
                // cancel the hold. The mouse handlers have no such check.
                Invoke("resetGame", 3);
                return triggered;
            }
            return triggered;

        }
        public bool touchMove(Vector3 touchPosition, int fingerID)
        {

            if (this.fingerID == fingerID)
            {
                return triggered;
            }

            return false;
        }

        public bool touchEnd(Vector3 touchPosition, int fingerID)
        {
            if (triggered && this.fingerID == fingerID)
            {
                CancelInvoke();
                triggered = false;


                return true;
            }
            return triggered;
        }



        public bool mouseDown(Vector3 touchPosition)
        {
            if (Utils.BoundaryCheck.checkBoundary(spriteRenderer.bounds, touchPosition))
            {
                Invoke("resetGame", 3);
                triggered = true;
                return triggered;
            }
            return triggered;

        }

        public bool mouseMove(Vector3 touchPosition)
        {
            return triggered;
        }

        public bool mouseUp(Vector3 touchPosition)
        {
            if (triggered)
            {
                // Cancels every pending Invoke on this component, so releasing before three
                // seconds stops the reset.
                CancelInvoke();
                triggered = false;




                return true;
            }



            return triggered;
        }

        public void breakIt()
        {

        }
    }

}
