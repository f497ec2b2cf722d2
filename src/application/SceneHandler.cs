/*
 * Base controller for a scene that subscribes to every game-state event. On GAME_TRANS it starts a
 * timed transition that sends its MoveIn objects moving and runs the transition screen. When the
 * timer ends, it loads the next scene additively and destroys this object. Subclasses extend it
 * through the virtual additionalOnStart and additionalOnDestroy hooks.
 */
using System.Collections.Generic;
using UnityEngine;
using syvefen;

namespace application
{
    public class SceneHandler : MonoBehaviour, IGameStateReceiver
    {
        public List<MoveIn> moveUpObjects;
        public List<MoveIn> moveDownObjects;
        public List<MoveIn> moveLeftObject;
        public List<MoveIn> moveRightObject;

        public float transitionTime = 1;
        public float transitionTimer = 0;

        public bool isTutorial;
        public GameObject transScreen;
        public TransScreen transScreenT;

        public int tutscenario;

        /// <summary>
        /// Kept from onTrans so Update knows which scene to load when the timer expires.
        /// </summary>
        private GAME_TRANS lastTranEvent;

        protected EventDispatcher eventDispatcher;
        public string nextLVL;

        protected virtual void additionalOnAwake() { }

        void OnDestroy()
        {
            additionalOnDestroy();
        } 
        protected virtual void additionalOnDestroy() { }

        void Awake()
        {
            // The sound lookup is cached in statics; a load may have replaced the tagged objects.
            SoundContainer.unload();
            // DontRequireReceiver keeps this from logging an error when nothing on the camera
            // handles sceneLoaded.
            Camera.main.SendMessage("sceneLoaded", SendMessageOptions.DontRequireReceiver);
		}

        void Start()
        {

            eventDispatcher = Camera.main.GetComponentInChildren<EventDispatcher>();

            eventDispatcher.getGAMESTATE_Dispatcher().subscribeAll(this.gameObject);

            additionalOnStart();

            // Without an assigned transScreen, the camera's TransScreen is looked up and
            // triggered. onTrans later calls transScreenT, so it must be set either here or in the
            // inspector.
            if (transScreen == null)
            {
                transScreenT = Camera.main.GetComponentInChildren<TransScreen>();
                transScreenT.trans();
            }
        }

        protected virtual void additionalOnStart() { }

        public void openBriefing()
        { 
        }

        // Update is called once per frame
        void Update()
        {
            if (transitionTimer > 0)
            {
                // Unscaled time lets the transition finish even while Time.timeScale is 0.
                transitionTimer -= Time.unscaledDeltaTime;
                if (transitionTimer <= 0)
                {
                    elsarex.ComponentInstances.Instance.LevelLoaded = lastTranEvent.nextSceneName;

                    transitionTimer = 0;
                    eventDispatcher.clear();

                    // Destroy takes effect at the end of the frame, so the remaining steps still
                    // run.
                    Destroy(gameObject);

                    Resources.UnloadUnusedAssets();

                    // Additive loading keeps the objects already present, including the camera
                    // whose Areas component records the new scene on the next line.
                    Application.LoadLevelAdditive(lastTranEvent.nextSceneName);

                    Camera.main.GetComponent<Areas>().currentScene = lastTranEvent.nextSceneName;
                }
            }

        }


        public void onExit(GAME_EXIT gEvent) { }
        public void onLoaded(GAME_LOADED gEvent) { }
        public void onLost(GAME_LOST gEvent) { }
        public void onPaused(GAME_PAUSED gEvent) { }
        public void onRunning(GAME_RUNNING gEvent) { }
        public void onStop(GAME_STOP gEvent) { }
        public void onTrans(GAME_TRANS gEvent)
        {
            this.lastTranEvent = gEvent;
            // The name next is replaced by this scene's nextLVL, and the change is written into
            // the received event object.
            if (gEvent.nextSceneName == "next") lastTranEvent.nextSceneName = nextLVL;

            transitionTimer = transitionTime;

            transScreenT.trans();

            SoundContainer.unload();

            // Each list stops its objects and sets a new direction; the down, left and right lists
            // also set a speed.
            foreach (MoveIn m in moveUpObjects)
            {
                m.inMove = false;
                m.setDirection(MoveIn.Direction.UP);
            }
            foreach (MoveIn m in moveDownObjects)
            {
                m.inMove = false;
                m.speed = 1;
                m.setDirection(MoveIn.Direction.DOWN);
            }

            foreach (MoveIn m in moveLeftObject)
            {
                m.inMove = false;
                m.speed = 4;
                m.setDirection(MoveIn.Direction.RIGHT);
            }

            foreach (MoveIn m in moveRightObject)
            {
                m.inMove = false;
                m.speed = 4;
                m.setDirection(MoveIn.Direction.LEFT);
            }
        }
        public void onTuning(GAME_TUNING gEvent) { }
        public void onWon(GAME_WON gEvent) { }
    }
    
}
