/*
 * Routes title-screen input: receivers registered with a zOrder are tried in ascending zOrder
 * until one claims the event, and a press nobody claims selects the nearest enabled level. Every
 * frame Update reads the mouse, sending a press to mouseDown, a held button to mouseMove and a
 * release to mouseUp. readTouchInput does the same for touches, keeping the last touch of each
 * phase. Awake publishes the instance as ComponentInstances.Instance.TitleInput and OnDestroy
 * clears it.
 */
using UnityEngine;
using GPInterface;
using System.Collections.Generic;
using System.Linq;

namespace title
{
    public class TileScreenInput : MonoBehaviour
    {
        /// <summary>
        /// Keyed by zOrder; the sorted key list below sets the order in which receivers are asked.
        /// </summary>
        protected Dictionary<float, ITouchInput> touchReceivers;

        public GameObject[] levels;
        public GameObject selector;

        /// <summary>
        /// Rebuilt and sorted on every add, so a receiver at 1.0 is asked before one at 2.1.
        /// </summary>
        protected List<float> keyInputRecevierSorted;

        void Awake()
        {
            elsarex.ComponentInstances.Instance.TitleInput = this;
        }

        void Start()
        {
            
            // Time.timeScale is static and carries across scene loads, so it is set back to 1
            // here.
            Time.timeScale = 1;
        }

        void OnDestroy()
        {
            elsarex.ComponentInstances.Instance.TitleInput = null;
        }
        // Update is called once per frame
        void Update()
        {
            readMouseInput();
        }

        public void addTouchReceiver(ITouchInput touchReceiver, float zOrder)
        {
            if (touchReceivers == null)
            {
                touchReceivers = new Dictionary<float, ITouchInput>();
            }

            // Dictionary.Add throws ArgumentException for a zOrder that is already registered.
            touchReceivers.Add(zOrder, touchReceiver);
            keyInputRecevierSorted = touchReceivers.Keys.ToList();
            keyInputRecevierSorted.Sort();
        }

        void readTouchInput()
        {
            if (Input.touchCount == 0)
            {
                return;
            }


            // Only one touch per phase is handled each frame; with several touches in the same
            // phase, the last one in Input.touches wins.
            Touch touchBegan = new Touch();
            Touch touchMove = new Touch();
            Touch touchEnd = new Touch();

            bool hasTouchBegan = false;
            bool hasTouchMove = false;
            bool hasTouchEnd = false;

            foreach (Touch t in Input.touches)
            {
                switch (t.phase)
                {
                    case TouchPhase.Began:
                        hasTouchBegan = true;
                        touchBegan = t;
                        break;
                    case TouchPhase.Moved:
                        hasTouchMove = true;
                        touchMove = t;
                        break;
                    case TouchPhase.Ended:
                        hasTouchEnd = true;
                        touchEnd = t;
                        break;
                    // A cancelled touch is treated exactly like an ended one.
                    case TouchPhase.Canceled:
                        hasTouchEnd = true;
                        touchEnd = t;
                        break;
                }
            }

            if (hasTouchBegan)
            {
                Vector3 viewTouchPos = new Vector3(touchBegan.position.x, touchBegan.position.y, 0);
                Vector3 gameWorldTouchPos = Camera.main.ScreenToWorldPoint(viewTouchPos);
                // z is zeroed so the point lies in the 2D plane where sprite bounds and level
                // distances are checked.
                gameWorldTouchPos.z = 0;


                bool touched = false;
                foreach (float touchReceiverKey in keyInputRecevierSorted)
                {
                    // Every touch is passed with finger id -1, so receivers cannot tell fingers
                    // apart.
                    touched = touchReceivers[touchReceiverKey].touchBegan(gameWorldTouchPos, -1);
                    if (touched)
                    {
                        break;
                    }
                }

                if (!touched)
                {
                    handleTouchPosition(gameWorldTouchPos);
                }
            }

            if (hasTouchMove)
            {
                Vector3 viewTouchPos = new Vector3(touchMove.position.x, touchMove.position.y, 0);
                Vector3 gameWorldTouchPos = Camera.main.ScreenToWorldPoint(viewTouchPos);
                gameWorldTouchPos.z = 0;


                foreach (float touchReceiverKey in keyInputRecevierSorted)
                {
                    bool abort = touchReceivers[touchReceiverKey].touchMove(gameWorldTouchPos, -1);
                    if (abort)
                    {
                        break;
                    }
                }
            }
            if (hasTouchEnd)
            {
                Vector3 viewTouchPos = new Vector3(touchEnd.position.x, touchEnd.position.y, 0);
                Vector3 gameWorldTouchPos = Camera.main.ScreenToWorldPoint(viewTouchPos);
                gameWorldTouchPos.z = 0;


                foreach (float touchReceiverKey in keyInputRecevierSorted)
                {
                    bool abort = touchReceivers[touchReceiverKey].touchEnd(gameWorldTouchPos, -1);
                    if (abort)
                    {
                        break;
                    }
                }
            }
        }

        void readMouseInput()
        {
            Vector3 viewTouchPos = Input.mousePosition;
            Vector3 gameWorldTouchPos = Camera.main.ScreenToWorldPoint(viewTouchPos);
            gameWorldTouchPos.z = 0;

            // GetButtonDown is checked first because GetButton is also true on the press frame;
            // the else-if keeps that frame from also being reported as a move.
            if (Input.GetButtonDown("Fire1"))
            {
                bool touched = false;
                foreach (float touchReceiverKey in keyInputRecevierSorted)
                {
                    touched = touchReceivers[touchReceiverKey].mouseDown(gameWorldTouchPos);
                    if (touched)
                    {
                        break;
                    }
                }
                if (!touched)
                {
                    handleTouchPosition(gameWorldTouchPos);
                }
            }
            else if (Input.GetButton("Fire1"))
            {
                foreach (float touchReceiverKey in keyInputRecevierSorted)
                {
                    bool abort = touchReceivers[touchReceiverKey].mouseMove(gameWorldTouchPos);
                    if (abort)
                    {
                        break;
                    }
                }
            }
            else if (Input.GetButtonUp("Fire1"))
            {
                // On the release frame GetButton is already false, so this branch is reached.
                foreach (float touchReceiverKey in keyInputRecevierSorted)
                {
                    bool abort = touchReceivers[touchReceiverKey].mouseUp(gameWorldTouchPos);
                    if (abort)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the enabled level whose sprite center is closest to the press, within 1.5 world
        /// units, and taps it. Example: centers 0.8 and 1.2 away select the first; if every center
        /// is 1.5 or more away, nothing happens.
        /// </summary>
        void handleTouchPosition(Vector3 touchPosition)
        {
            float mincurrentDistance = float.MaxValue;

            GameObject touchLvl = null;

            foreach (GameObject lvl in levels)
            {
                if (!lvl.activeSelf)
                {
                    continue;
                }
                SelectScene sceneSelect = lvl.GetComponent<SelectScene>();
                if (sceneSelect == null)
                {
                    continue;
                }
                if (!sceneSelect.enabled)
                {
                    continue;
                }

                // Each level needs a SpriteRenderer as its Renderer, since its bounds center is
                // the distance target.
                SpriteRenderer sr = lvl.GetComponent<Renderer>() as SpriteRenderer;
                float dis = Vector3.Distance(touchPosition, sr.bounds.center);
                if (dis < mincurrentDistance && dis < 1.5f)
                {
                    if (touchLvl == null)
                    {
                        // The selector is shown as soon as any level is in range, before the
                        // closest one is settled.
                        selector.SetActive(true);
                    }
                    touchLvl = lvl;
                    mincurrentDistance = dis;
                }
            }

            if (touchLvl == null)
            {
                return;
            }

            // GetComponentInChildren also checks the level object itself, so it finds the
            // SelectScene confirmed above.
            touchLvl.GetComponentInChildren<SelectScene>().onSceneTaped();
            SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "level");
        }
    }
}
