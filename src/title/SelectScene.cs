/*
 * One area button on the title map, together with the briefing it opens. onSceneTaped enables
 * briefing input, hands the sub-level pairs to BriefingScreenInput, slides the briefing in and
 * fades in the dark screen. It also triggers the map and decoration animations and registers this
 * scene with CancelButton and SelectAreas. Last, it shows each sub-level as open or locked and
 * reselects the stored sub-level. Update counts buttonTimer down and then slides the engage button
 * up, and CancelButton.left reverses these steps.
 */
using UnityEngine;

namespace title
{
    public class SelectScene : MonoBehaviour, ISelectTitle
    {

        public string sceneName;

        syvefen.EventDispatcher eventDispatcher;

        public float buttonTime = 2;


        GameObject briefing;

        public float buttonTimer;

        MoveIn renderYes;
        MoveIn renderNo;

        FadeInUnScaled darkScreen;

        EngageButton engageButton;
        CancelButton cancelButton;

        GameObject selector;

        public LVLPair[] subScene;

        public SelectSubSubs[] subsubScenes;

        public LVLPair[] adds;

        Animator mapMove;
        Animator decorations;

        public string mapMoveTrigger;

        BriefingReferences refrences;

        SelectAreas selectAreas;



        // Use this for initialization
        void Start()
        {

            selectAreas = GetComponentInParent<SelectAreas>();

            refrences = GetComponentInParent<BriefingReferences>();

            renderYes = refrences.engageButton.GetComponent<MoveIn>();

            darkScreen = refrences.darkScreen;
            selector = refrences.selector;
            briefing = refrences.briefing;
            engageButton = refrences.engageButton.GetComponent<EngageButton>();
            cancelButton = refrences.cancelButton.GetComponent<CancelButton>();
            mapMove = refrences.mapMove;
            decorations = GetComponent<Animator>();

            eventDispatcher = Camera.main.GetComponentInChildren<syvefen.EventDispatcher>();

        }


        // Update is called once per frame
        void Update()
        {
            // Uses scaled Time.deltaTime, unlike the unscaled fades. With buttonTime 2, the engage
            // button starts moving up about two seconds after the tap. Setting buttonTimer to 0
            // elsewhere stops the countdown.
            if (buttonTimer > 0)
            {
                buttonTimer -= Time.deltaTime;

                if (buttonTimer <= 0)
                {
                    buttonTimer = 0;
                    renderYes.inMove = true;
                    renderYes.setDirection(MoveIn.Direction.UP);

                }

            }
        }

        public void onSceneTaped()
        {
            // A disabled component ignores taps, including the reopen that SelectAreas triggers.
            if (enabled == false)
                return;

            refrences.input.enabled = true; // enable briefing input

            darkScreen.GetComponent<BriefingScreenInput>().levels = subScene;
            darkScreen.GetComponent<BriefingScreenInput>().adds = adds;

            MoveIn briefingMI = briefing.GetComponent<MoveIn>();
            briefingMI.inMove = true;
            briefingMI.setDirection(MoveIn.Direction.LEFT);

            darkScreen.gameObject.SetActive(true);
            darkScreen.fadeIn();
            buttonTimer = buttonTime;
            mapMove.SetTrigger(Animator.StringToHash(mapMoveTrigger));
            decorations.SetTrigger(Animator.StringToHash("widen"));
            refrences.selectArea = this.gameObject;
            // Draws the selected area above the others; CancelButton.left restores the order to 0.
            GetComponent<SpriteRenderer>().sortingOrder = 10;
            cancelButton.selectedScene = this;

            selectAreas.updateCurrent(gameObject);
            refrences.select(gameObject);


            Debug.Log(Camera.main.GetComponent<Areas>().getCurrentArea().levels.current);

            for (int i = 0; i < subScene.Length; i++)
            {

                // Sub-levels up to and including Areas.currentLvlIndex() are open. With an index
                // of 1 and four sub-levels, 0 and 1 show their level object, while 2 and 3 show
                // their access-denied object.
                if (i <= Camera.main.GetComponent<Areas>().currentLvlIndex())
                {
                    subScene[i].setActive(true);

                }
                else
                {
                    subScene[i].setActive(false);
                }
                subScene[i].fadeIn();



                SelectSubScene selectSubScene = subScene[i].lvl.GetComponent<SelectSubScene>();
                selectSubScene.checkChallenging();
                

            }
            Levels.Level lvl = Camera.main.GetComponent<Areas>().getCurrentArea().levels.getCurrent();
            // Restores the previous choice. A value of 0 reselects the sub-level at
            // levels.current, SUB_LVL_1 reselects the matching entry of subsubScenes, and any
            // other value selects nothing.
            switch (lvl.selected)
            {

                case 0:
                    subScene[Camera.main.GetComponent<Areas>().getCurrentArea().levels.current].lvl.GetComponent<SelectSubScene>().onSceneTaped();

                    break;
                case Levels.Level.LEVEL_TYPE.SUB_LVL_1:
                    subsubScenes[Camera.main.GetComponent<Areas>().getCurrentArea().levels.current].onSceneTaped();

                    break;
            }
        }

        public void selectScene(GameObject go, bool fadeOut)
        {

            selector.SetActive(true);

            selector.transform.position = go.transform.position;
            // With fadeOut false, only the selector moves. With true, the index of the matching
            // sub-level is stored as the current level in Areas; a go that matches none changes
            // nothing.
            if (!fadeOut)
            {
                return;
            }


            for (int i = 0; i < subScene.Length; i++)
            {
                if (go == subScene[i].lvl)
                {

                    Camera.main.GetComponent<Areas>().setCurrentLvl(i);

                    return;
                }
            }

        }


        public void onStartPlayable(int playable)
        {
            for (int i = 0; i < subScene.Length; i++)
            {
                // playable is an inclusive index: a value of 0 leaves only the first sub-level
                // open.
                if (i <= playable)
                {
                    subScene[i].setActive(true);
                }
                else
                {
                    subScene[i].setActive(false);
                }
            }

        }


        public void unlockAll()
        {
            foreach (LVLPair pair in subScene)
            {
                pair.setActive(true);

            }

            // This runs after the loop above so that the newly activated level objects are found,
            // because GetComponentsInChildren skips inactive ones by default.
            SelectSubScene[] subs = GetComponentsInChildren<SelectSubScene>();

            foreach (SelectSubScene sub in subs)
            {
                sub.unlock();
            }
        }

        public EngageButton getEngageButton()
        {
            return engageButton;
        }


        public bool enabledMono()
        {
            return enabled;
        }
    }

}
