/*
 * Plays through the welcome screen and into the title. A click during the login clip is ignored; a
 * click after it plays the "commit" sound, starts the transition timer and the curtain. Once the
 * transition ends, the title scene replaces the welcome scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class WelcomeTests
    {
        [Fact]
        public void ClickAfterLoginClipLeadsIntoTheTitle()
        {
            Play.Start();
            // The click at 0.5 s, during the login clip, leaves the welcome screen; by 2 s touch
            // input is enabled.
            Play.Run("wait 0.5", "click 0 0", "wait 1.5");
            Assert.True(Play.Find("WelcomeRoot") != null);
            Assert.Null(Play.Find("TitleRoot"));
            Assert.True(Play.Find<WelcomeScreen>("Welcome").touchEnabled);

            Play.Run("click 0 0");
            Assert.Contains(Play.Find("SoundContainer").GetComponentsInChildren<AudioPlayer>(), p => p.activePackage != null && p.activePackage.label == "commit");
            // A transitionTimer above zero means the switch to the title has begun.
            Assert.True(Play.Find<application.SceneHandler>("WelcomeRoot").transitionTimer > 0);
            Assert.Equal("curtain", Play.Find<Animator>("TransScreen").stateName);

            Play.Run("wait 1.1");
            Assert.Null(Play.Find("WelcomeRoot"));
            Assert.True(Play.Find("TitleRoot") != null);
            // After 1.1 s both the component registry and Areas name "title" as the loaded scene.
            Assert.Equal("title", elsarex.ComponentInstances.Instance.LevelLoaded);
            Assert.Equal("title", Play.Camera<Areas>().currentScene);
            Assert.Empty(EngineHost.Exceptions);
        }
    }
}
