/*
 * Sets up the area buttons on the title screen from the Areas data, and keeps Areas.currentSelect
 * in step with the area that was tapped.
 */
using UnityEngine;

namespace title
{
    public class SelectAreas : MonoBehaviour
    {
        private Areas areas;

        public LVLPair[] lvlPairs;

        // Use this for initialization
        void Start()
        {
            areas = Camera.main.GetComponent<Areas>();
            // selectDelay reaches SelectScene.onSceneTaped, which uses references that each
            // SelectScene caches in its own Start, so the call waits half a second instead of
            // running here.
            Invoke("selectDelay", 0.5f);
        }

        void selectDelay()
        {
            bool first = true;

            for (int i = 0; i < lvlPairs.Length; i++)
            {
                int playable = areas.getLVLPlayable(i);
                // Only the first pair starts active; the others show their access-denied object.
                // Each area still receives its playable index from Areas.
                lvlPairs[i].setActive(first);
                lvlPairs[i].lvl.GetComponent<SelectScene>().onStartPlayable(playable);
                first = false;
            }

            // A value of -1 means no area is selected; any other value reopens that area's
            // briefing.
            if (areas.currentSelect != -1)
            {
                lvlPairs[areas.currentSelect].lvl.GetComponent<SelectScene>().onSceneTaped();
            }

        }

        public void updateCurrent(GameObject go)
        {
            for (int i = 0; i < lvlPairs.Length; i++)
            {
                // If go matches no pair, currentSelect is left unchanged.
                if (lvlPairs[i].lvl == go)
                {
                    areas.currentSelect = i;
                    return;
                }
            }
        }

        public void unlockALL()
        {
            foreach (LVLPair pair in lvlPairs)
            {
                pair.setActive(true);
                pair.lvl.GetComponent<SelectScene>().unlockAll();
                break;
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
    }

}
