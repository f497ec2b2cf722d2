/*
 * Once at Start, shows the score of the level that the parent TitleLVL returns. A score of -1
 * hides the sprite; any other value is used as an index into lvlContainer's score sprites.
 */
using UnityEngine;

namespace title
{
    public class LVLScore : MonoBehaviour
    {
        public ScoreLvLContainer lvlContainer;

        // Use this for initialization
        void Start()
        {
            Levels.Level lvl = GetComponentInParent<TitleLVL>().getLvl();

           

            SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

            if (lvl.score == -1)
            {
                spriteRenderer.enabled = false;
            }
            else
            {
                spriteRenderer.sprite = lvlContainer.getSprite(lvl.score);
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
    }

}
