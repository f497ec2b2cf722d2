/*
 * Marks one level entry on the title screen and opens its briefing when tapped. Start reads the
 * level through the parent TitleLVL: a score of -1 shows the fresh sprite, a score of 3 enables
 * the challenge, and the area counts as finished when its index is below Areas.currentPlayAble.
 * checkChallenging and unlock reveal the first challenge entry from these flags.
 */
using UnityEngine;
using static Levels;

namespace title
{
    public class SelectSubScene : MonoBehaviour, ISelectTitle
    {
        public string sceneName;
        public Sprite briefingSprite;
        public Sprite fresh;
        public LVLPair[] challenge;
        public bool challengEnable;
        private bool areaFinished;

        void Start()
        {
            TitleLVL titleLvl = GetComponentInParent<TitleLVL>();
            Level lvl = titleLvl.getLvl();
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            if(lvl.score == -1)
            {
                sr.sprite = fresh;
            }
            Areas areas = Camera.main.GetComponent<Areas>();
            
            // Example: score 3 in area 1 with currentPlayAble 2 makes challengEnable and
            // areaFinished both true, so checkChallenging shows the challenge as active.
            challengEnable = lvl.score == 3;
            areaFinished = titleLvl.areaIndex < areas.currentPlayAble;
        }

        public void onSceneTaped()
        {
            // return when level is not opend
            if (!enabled){
                return;
            }
            
            BriefingReferences briefingReferences = GetComponentInParent<BriefingReferences>();
            GameObject engageButton = briefingReferences.engageButton;
            
            // True marks a main level here, while SelectSubSubs passes false.
            GetComponentInParent<SelectScene>().selectScene(gameObject, true);
            GetComponentInParent<BriefingReferences>().briefing.GetComponent<Briefing>().updateBriefings(briefingSprite);
            engageButton.GetComponent<EngageButton>().setNameNextLvl(sceneName);
        }

        public void checkChallenging()
        {
            // Only challenge[0] is shown; further entries are left as they are.
            if (this.areaFinished && this.challenge.Length > 0)
            {
                challenge[0].setActive(this.challengEnable);
                challenge[0].fadeIn();
            }
        }
        public bool enabledMono()
        {
            return enabled;
        }
        // Update is called once per frame
        void Update()
        {

        }

        public void unlock()
        {
            if (this.challenge.Length > 0)
            {
                this.challengEnable = true;
                this.areaFinished = true;
                this.challenge[0].setActive(true);
                this.challenge[0].fadeIn();
            }
        }
    }
}
