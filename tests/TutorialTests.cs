/*
 * Checks tut_01's opening: the yes/no gate that enables the PlayWave spawner, and the red cannon
 * button that moves in after the first ant. It also checks the PagerParser, which turns tagged
 * message strings into rows of letter sprites. Pager prepares a pager by answering yes. Names and
 * Cells turn its output into plain values to compare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using enemy;
using Example;
using syvefen;
using tutorial;
using tutorial.pager;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The tutorial gate and tut_01's red button, and the pager's message rules.</summary>
    public class TutorialTests
    {
        [Fact]
        public void YesStartsTheWaveAndTheFirstAntBringsTheRedButtonIn()
        {
            Play.Start();
            Play.Run("scene tut_01");
            EventLog log = Play.Listen();
            PlayWave wave = Play.Find<PlayWave>("Spawner");
            MoveIn red = Play.Find<MoveIn>("CannonButton");
            // The spawner stays off until the gate has been answered.
            Assert.False(wave.enabled);

            Play.Run("click " + Play.At(TutorialScene.Yes));
            Assert.True(wave.enabled);
            Assert.True(Play.Find("AreaBg").activeSelf);
            Play.Run("wait 0.1");
            // Within 0.1 s of yes, exactly one ANT has spawned.
            Assert.Equal(EnemyType.ANT, Assert.Single(log.Of<ENEMY_SPAWNED>()).type);
            Play.Run("wait 1.8");
            Assert.False(red.enabled);
            Assert.Equal(-6, red.transform.position.y);
            Play.Run("wait 0.2");
            // The button's MoveIn stays off at y -6 for about two seconds, then turns on.
            Assert.True(red.enabled);
            Play.Run("wait 1");
            // A second later the button rests at (7, -3.5).
            Assert.Equal(new Vector3(7, -3.5f, 0), red.transform.position);
            Assert.False(Play.Find("TiltGate").activeSelf);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void NoShowsTheFreeWillNoteAndStartsTheWaveThreeSecondsLater()
        {
            Play.Start();
            Play.Run("scene tut_01", "click " + Play.At(TutorialScene.No));
            PlayWave wave = Play.Find<PlayWave>("Spawner");
            Assert.True(Play.Find("FreeWill").activeSelf);
            Assert.False(Play.Find("YesButton").activeSelf);
            Play.Run("wait 2.9");
            Assert.False(wave.enabled);
            Play.Run("wait 0.2");
            // After no, the wave starts between 2.9 s and 3.1 s later.
            Assert.True(wave.enabled);
            Assert.True(Play.Find("AreaBg").activeSelf);
            Assert.Empty(EngineHost.Exceptions);
        }

        /// <summary>tut_01's pager as the example builds it, shown by the gate's answer, before its first page.</summary>
        private static PagerParser Pager()
        {
            Play.Start();
            Play.Run("scene tut_01", "click " + Play.At(TutorialScene.Yes), "wait 0.1");
            return Play.Find<PagerParser>("Pager");
        }

        private static string Names(List<Sprite> sprites)
        {
            // Joins the sprite names with spaces so a whole row compares as one string.
            return string.Join(" ", sprites.Select(s => s.name));
        }

        /// <summary>The letter cells of the row (blanks included), left to right: sprite and x in the box.</summary>
        private static (string, float)[] Cells(PagerParser pager)
        {
            // letterRender holds more than the letter cells, so only P_Letter clones are kept; x
            // is rounded to three places to compare float positions.
            return pager.letterRender.Where(g => g.name == "P_Letter(Clone)")
                .Select(g => (g.GetComponent<SpriteRenderer>().sprite.name, (float)Math.Round(g.transform.localPosition.x, 3))).ToArray();
        }

        [Fact]
        public void EachPartTakesTheColourOfItsTagAndAnUntaggedPartEndsTheMessage()
        {
            PagerParser pager = Pager();
            // Each part's prefix picks the sprite set (g green, r red, b blue, s symbol), and '_'
            // becomes pager_blank.
            Assert.Equal("green_A green_1 pager_blank red_! blue_% symbol_+ symbol_- symbol_* symbol_/ pager_blank",
                Names(pager.getGraphicalMessage("g:A1_;r:!;b:%;s:+-*/_")));
            Assert.Equal("red_C red_O red_O red_L red_I red_N red_G", Names(pager.getGraphicalMessage(Messages.colling_h)));
            // The untagged part "AB" ends the message, so the red "C" after it is never drawn.
            Assert.Equal("green_T green_A green_P", Names(pager.getGraphicalMessage("g:TAP;AB;r:C")));
            // "__" has no tag at all, so nothing is drawn.
            Assert.Empty(pager.getGraphicalMessage("__"));
        }

        [Fact]
        public void EightCellsCentreAnEvenMessageAndGapsShiftAnOddOneByHalfACell()
        {
            PagerParser pager = Pager();
            // FIRE fills the eight cells with two blanks on each side; cells are 0.75 apart,
            // starting at -1.48.
            pager.setMessage(Messages.fire);
            Assert.Equal(16, pager.letterRender.Count);
            Assert.Equal(new[]
            {
                ("pager_blank", -1.48f), ("pager_blank", -0.73f), ("green_F", 0.02f), ("green_I", 0.77f),
                ("green_R", 1.52f), ("green_E", 2.27f), ("pager_blank", 3.02f), ("pager_blank", 3.77f),
            }, Cells(pager));

            // ABORT's five letters leave one blank on each side in seven cells, still 0.75 apart
            // but starting at -1.095.
            pager.setMessage(Messages.abort);
            Assert.Equal(20, pager.letterRender.Count);
            Assert.Equal(new[]
            {
                ("pager_blank", -1.095f), ("green_A", -0.345f), ("green_B", 0.405f), ("green_O", 1.155f),
                ("green_R", 1.905f), ("green_T", 2.655f), ("pager_blank", 3.405f),
            }, Cells(pager));
            Assert.Empty(EngineHost.Exceptions);
        }
    }
}
