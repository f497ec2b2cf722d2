/*
 * Marks a challenge or extra sub-level entry on the title screen. Start reads challengeScore or
 * extraScore from the parent level and shows the fresh sprite when it is -1. A tap selects this
 * entry, makes lvl the current level in Areas, shows its challenge briefing, passes its scene name
 * to the engage button and records which sub-level is selected on the level.
 */
using UnityEngine;
using static Levels;

namespace title
{
    public class SelectSubSubs : MonoBehaviour, ISelectTitle
    {
        public int lvl;
        public string sceneName;
        public Sprite briefingSprite;
        public Sprite fresh;
        public Type type;

        // Use this for initialization
        void Start()
        {
            int score = -1;
            switch(this.type)
            {
                case Type.CHALLENGE:
                    score = GetComponentInParent<TitleLVL>().getLvl().challengeScore;
                    break;
                case Type.EXTRA:
                    score = GetComponentInParent<TitleLVL>().getLvl().extraScore;
                    break;
            }
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            if (score == -1)
            {
                sr.sprite = fresh;
            }
        }

        public void onSceneTaped()
        {
            // return when level is not opend
            if (!enabled)
            {
                return;
            }

            GameObject engageButton = GetComponentInParent<BriefingReferences>().engageButton;

            GetComponentInParent<SelectScene>().selectScene(gameObject, false);
            Camera.main.GetComponent<Areas>().setCurrentLvl(this.lvl);
            GetComponentInParent<BriefingReferences>().briefing.GetComponent<Briefing>().updateBriefingsChallenge(briefingSprite);
            engageButton.GetComponent<EngageButton>().setNameNextLvl(sceneName);
            // CHALLENGE maps to SUB_LVL_1 and EXTRA to SUB_LVL_2 on the Level object returned by
            // the parent TitleLVL.
            switch(this.type)
            {
                case Type.CHALLENGE:
                    GetComponentInParent<TitleLVL>().getLvl().selected = Levels.Level.LEVEL_TYPE.SUB_LVL_1;
                    break;
                case Type.EXTRA:
                    GetComponentInParent<TitleLVL>().getLvl().selected = Levels.Level.LEVEL_TYPE.SUB_LVL_2;
                    break;
            }
        }

        public bool enabledMono()
        {
            return enabled;
        }

        /// <summary>
        /// Chooses both which score Start reads and which sub-level a tap records.
        /// </summary>
        public enum Type
        {
            CHALLENGE,
            EXTRA
        };
    }
}
