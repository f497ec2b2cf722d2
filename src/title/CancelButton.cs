/*
 * Closes an open area briefing by undoing what SelectScene.onSceneTaped set up. It clears the
 * selection, slides the engage button down and the briefing out to the right, fades the dark
 * screen and the sub-level icons, and disables briefing input. selectedScene is assigned in
 * SelectScene.onSceneTaped, so an area must have been tapped before left() runs.
 */
using UnityEngine;

namespace title
{
    public class CancelButton : MonoBehaviour
    {

        SpriteRenderer spriteRenderer;

        Sprite normalSprite;
        public Sprite pressedSprite;

        public GameObject engageButton;
        public GameObject darkScreen;
        public GameObject selector;

        public Animator animator;

        public Animator mapMove;

        public SelectScene selectedScene;

        public BriefingReferences briefingReferences;
    

        // Use this for initialization
        void Start()
        {
           animator= GetComponentInChildren<Animator>();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void left()
        {
            Camera.main.GetComponent<Areas>().currentSelect = -1;
            // Zeroing the timer stops SelectScene.Update from sliding the engage button back up
            // after it is sent down here.
            selectedScene.buttonTimer = 0;

            darkScreen.GetComponentInChildren<FadeInUnScaled>().fadeOut();
            selector.SetActive(false);

            briefingReferences.selectArea.GetComponent<Animator>().SetTrigger(Animator.StringToHash("widen"));
            // Undoes the sorting order of 10 that onSceneTaped gave the selected area.
            briefingReferences.selectArea.GetComponent<SpriteRenderer>().sortingOrder = 0;
            MoveIn egageButtonMI = engageButton.GetComponent<MoveIn>();
            egageButtonMI.inMove = false;
            egageButtonMI.setDirection(MoveIn.Direction.DOWN);
            MoveIn briefingMI = briefingReferences.briefing.GetComponent<MoveIn>();
            briefingMI.inMove = false;
            briefingMI.setDirection(MoveIn.Direction.RIGHT);
            disableSubs();
            briefingReferences.deselect();
            mapMove.SetTrigger(Animator.StringToHash("cancel"));
            briefingReferences.input.enabled = false;

        }

        public void disableSubs()
        {
            foreach (LVLPair lvlPair in selectedScene.subScene)
            {
                // This fades every child fade except the level object's own. fadeOut then fades
                // the level object and its access-denied counterpart.
                lvlPair.fadeOutAllChildren(false);
                lvlPair.fadeOut();
            }
        }
    }

}
