/*
 * Drives the title screen with clicks at TitleScene's named points. It checks which objects are
 * shown, the selection kept in Areas, and the scene finally loaded. Progress is set on Areas
 * before IntoTitle, so the menus are built from it.
 */
using System;
using Example;
using title;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TitleTests
    {
        private static void AssertSelectorAt(Vector2 p)
        {
            Assert.True(Play.Find("Selector").activeSelf);
            // Unity's Vector3 == compares approximately, so tiny float drift in the selector's
            // position still passes.
            Assert.True(Play.Find("Selector").transform.position == (Vector3)p);
        }

        [Fact]
        public void AreaLevelCancelAndEngageLoadTheChosenLevel()
        {
            Play.Start();
            Areas areas = Play.Camera<Areas>();
            // Levels 0 and 1 are open before entering the title, so the area menu shows two
            // playable levels.
            areas.areas[0].levels.playAble = 1;
            Play.IntoTitle();

            // A click outside while no menu is open shows nothing.
            Play.Run("click " + Play.At(TitleScene.Outside));
            Assert.False(Play.Find("DarkScreen").activeSelf);
            Assert.False(Play.Find("Selector").activeSelf);

            // Clicking the area and waiting 0.6 s opens the menu; levels 3 and 4 appear only as
            // their locked versions.
            Play.Run("click " + Play.At(TitleScene.Area), "wait 0.6");
            Assert.True(Play.Find("DarkScreen").activeSelf);
            Assert.True(Play.Find("Level1").activeSelf && Play.Find("Level2").activeSelf);
            Assert.False(Play.Find("Level3").activeSelf || Play.Find("Level4").activeSelf);
            Assert.True(Play.Find("Level3Locked").activeSelf && Play.Find("Level4Locked").activeSelf);
            AssertSelectorAt(TitleScene.Level(0));

            // Clicking a locked level moves neither the selector nor closes the menu.
            Play.Run("click " + Play.At(TitleScene.Level(2)));
            AssertSelectorAt(TitleScene.Level(0));
            Assert.True(Play.Find("DarkScreen").activeSelf);

            Play.Run("click " + Play.At(TitleScene.Level(1)));
            AssertSelectorAt(TitleScene.Level(1));

            // Cancelled before the engage button has risen.
            Play.Run("click " + Play.At(TitleScene.Outside), "wait 0.6");
            // Cancelling clears the area selection to -1 and hides the dark screen.
            Assert.Equal(-1, areas.currentSelect);
            Assert.False(Play.Find("DarkScreen").activeSelf);

            // Reopened at level 2, then level 1 is picked and engaged.
            Play.Run("click " + Play.At(TitleScene.Area), "wait 0.6");
            AssertSelectorAt(TitleScene.Level(1));
            // The 2 s wait lets the engage button rise before it is clicked; 1.2 s then covers the
            // switch to the level.
            Play.Run("click " + Play.At(TitleScene.Level(0)), "wait 2", "click " + Play.At(TitleScene.EngageIn), "wait 1.2");
            Assert.Null(Play.Find("TitleRoot"));
            Assert.True(Play.Find("LevelRoot") != null);
            Assert.Equal("level_1", areas.currentScene);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void MuteTogglesTheVolumeAndQuitEndsTheProgram()
        {
            Play.Start();
            Play.IntoTitle();
            QuitMuteButtons buttons = Play.Find<QuitMuteButtons>("QuitMute");
            SpriteRenderer sprite = Play.Find<SpriteRenderer>("QuitMute");

            Play.Run("click " + Play.At(TitleScene.Mute));
            // The first mute click sets the listener volume to 0 and shows button sprite 1; the
            // second restores volume 1 and sprite 0.
            Assert.Equal(0, AudioListener.volume);
            Assert.Same(buttons.buttonSprites[1], sprite.sprite);
            Play.Run("click " + Play.At(TitleScene.Mute));
            Assert.Equal(1, AudioListener.volume);
            Assert.Same(buttons.buttonSprites[0], sprite.sprite);
            // Neither mute click has asked the program to quit.
            Assert.False(EngineHost.QuitRequested);

            Play.Run("click " + Play.At(TitleScene.Quit));
            Assert.True(EngineHost.QuitRequested);
        }

        [Fact]
        public void SecretHeldThreeSecondsUnlocksEveryLevelAndChallenge()
        {
            Play.Start();
            Play.IntoTitle();
            Levels levels = Play.Camera<Areas>().areas[0].levels;
            string secret = Play.At(TitleScene.Secret1);

            // A 1 s hold opens nothing, even three seconds after release, so the hold itself must
            // last.
            Play.Run("press " + secret, "wait 1", "release " + secret, "wait 3");
            Assert.Equal(0, levels.playAble);
            Assert.False(Play.Find("Level2").activeSelf);
            Assert.False(Play.Find("Level1Challenge").activeSelf);

            // A 3 s hold opens every level (playAble 3) and shows all levels and challenges
            // without their locked versions.
            Play.Run("press " + secret, "wait 3", "release " + secret);
            Assert.Equal(3, levels.playAble);
            for (int j = 1; j <= 4; j++)
            {
                Assert.True(Play.Find("Level" + j).activeSelf && Play.Find("Level" + j + "Challenge").activeSelf);
                Assert.False(Play.Find("Level" + j + "Locked").activeSelf || Play.Find("Level" + j + "ChallengeLocked").activeSelf);
            }
        }
    }
}
