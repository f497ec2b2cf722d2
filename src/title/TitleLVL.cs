/*
 * Resolves this title entry's Level from Areas by areaIndex and lvlIndex in Awake, so getLvl is
 * ready when the entries' Start methods read it.
 */
using UnityEngine;
using static Levels;

namespace title
{
    public class TitleLVL : MonoBehaviour
    {
        public int areaIndex;
        public int lvlIndex;
        Level lvl;
              
        void Awake()
        {
            Areas areas = Camera.main.GetComponent<Areas>();
            lvl = areas.areas[areaIndex].levels.levels[lvlIndex];
        }

        public Level getLvl()
        {
            return lvl;
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
