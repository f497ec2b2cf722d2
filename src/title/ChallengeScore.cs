/*
 * Once at Start, shows the challenge rating of the level that the parent TitleLVL returns. A
 * challengeScore of -1 hides the sprite; any other value indexes the challenge sprites of
 * lvlContainer.
 */
using UnityEngine;

namespace title
{
    public class ChallengeScore : MonoBehaviour
    {
        public ScoreLvLContainer lvlContainer;

        // Use this for initialization
        void Start()
        {
            Levels.Level lvl = GetComponentInParent<TitleLVL>().getLvl();



            SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

            if (lvl.challengeScore == -1)
            {
                spriteRenderer.enabled = false;
            }
            else
            {
                spriteRenderer.sprite = lvlContainer.getSpriteChallenge(lvl.challengeScore);
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
