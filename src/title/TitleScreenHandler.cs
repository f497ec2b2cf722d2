/*
 * Title-screen scene handler holding the engage, cancel and dark-screen objects; it adds nothing
 * on start.
 */
using UnityEngine;

namespace title
{
    public class TitleScreenHandler : application.SceneHandler
    {
        public GameObject engageButton;
        public GameObject cancelButton;

        public GameObject darkScreen;

        override protected void additionalOnStart()
        {
        }
    }
}
