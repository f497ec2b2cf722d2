/*
 * Pairs a level object with its access-denied counterpart. setActive shows exactly one of the two,
 * and the fade methods drive their SimpleFade components.
 */
using UnityEngine;

namespace title
{
    [System.Serializable]
    public class LVLPair
    {

        public GameObject lvl;
        public GameObject accessDenied;

        public void setActive(bool act)
        {
            lvl.SetActive(act);
            accessDenied.SetActive(!act);
        }

        public void fadeIn()
        {
            // Fades in only the one object of the pair that setActive left active.
            if (lvl.activeSelf)
            {
                lvl.GetComponent<SimpleFade>().startFadeIn(1);

            }
            else
            {
                accessDenied.GetComponent<SimpleFade>().startFadeIn(1);

            }
        }

        public void fadeOut()
        {
            lvl.GetComponent<SimpleFade>().startFadeOut();
            accessDenied.GetComponent<SimpleFade>().startFadeOut();

        }

        public void fadeOutAllChildren(bool exlude)
        {
            // GetComponentsInChildren includes the object's own component and skips inactive
            // children by default, which is why lvlFade is filtered out below.
            SimpleFade[] simpleFades = lvl.GetComponentsInChildren<SimpleFade>();
            SimpleFade lvlFade = lvl.GetComponent<SimpleFade>();

            // With exlude true, the SimpleFade on the first LVLScore child found is also spared.
            // When no LVLScore exists, every child fade except lvl's own starts fading out.
            if (exlude)
            {
                LVLScore lvlScore = lvl.GetComponentInChildren<LVLScore>();
                SimpleFade lvlScoreFade = null;
                if (lvlScore != null)
                {
                    lvlScoreFade = lvlScore.gameObject.GetComponent<SimpleFade>();
                }

                foreach (SimpleFade fade in simpleFades)
                {


                    if (fade != lvlFade)
                    {
                        if (lvlScoreFade != null && lvlScoreFade != fade)
                        {
                            fade.startFadeOut();
                        }
                        else if(lvlScoreFade == null)
                        {
                            fade.startFadeOut();
                        }
                    }

                }
            }
            else
            {
                foreach (SimpleFade fade in simpleFades)
                {

                    if (fade != lvlFade)
                    {
                        fade.startFadeOut();
                    }

                }
            }
        }
    }

}
