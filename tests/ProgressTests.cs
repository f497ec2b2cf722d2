/*
 * Checks the progress rules of Levels and Areas on the example's data: one area whose four levels
 * have indices 0..3, with nothing played yet. Each test restarts the run, writes current, playAble
 * or currentSelect directly, then calls a single method and reads the counters it changed.
 */
using Xunit;

namespace Tests
{
    /// <summary>The progress rules of one area, on the example's data: four levels, none played.</summary>
    public class LevelsRules
    {
        /// <summary>
        /// Fresh sets this on every call, so the challenge test can reach the Areas that owns the
        /// levels.
        /// </summary>
        private static Areas areas;

        private static Levels Fresh()
        {
            Play.Start();
            areas = Play.Camera<Areas>();
            return areas.areas[0].levels;
        }

        [Fact]
        public void NextOpensTheFollowingLevelOnlyOnceAndStopsAtTheLast()
        {
            Levels levels = Fresh();
            // From a fresh start (current 0, playAble 0), next moves to level 1 and opens it.
            Assert.True(levels.next());
            Assert.Equal(1, levels.current);
            Assert.Equal(1, levels.playAble);

            levels.current = 0;
            levels.playAble = 2;
            // With playAble already at 2, moving from 0 to 1 leaves it at 2: only stepping past
            // the newest open level opens another.
            Assert.True(levels.next());
            Assert.Equal(2, levels.playAble);

            levels.current = 3;
            // At the last index, 3, next returns false and current stays where it was.
            Assert.False(levels.next());
            Assert.Equal(3, levels.current);
        }

        [Fact]
        public void UnlockAllOpensUpToTheLastIndex()
        {
            Levels levels = Fresh();
            levels.unlockAll();
            Assert.Equal(3, levels.getLastIndex());
            // unlockAll raises playAble to 3, the last index of the four levels.
            Assert.Equal(3, levels.playAble);
        }

        [Fact]
        public void PickingALevelAfterItsChallengePlaysTheLevel()
        {
            Levels levels = Fresh();
            areas.currentSelect = 0;
            levels.levels[2].selected = Levels.Level.LEVEL_TYPE.SUB_LVL_1;
            areas.setCurrentLvl(2);
            Assert.Equal(2, levels.current);
            // The level's selected value, set to SUB_LVL_1 above, is back to 0 after
            // setCurrentLvl(2).
            Assert.Equal(0, levels.getCurrent().selected);
        }
    }

    public class AreasRules
    {
        private static Areas Fresh()
        {
            Play.Start();
            return Play.Camera<Areas>();
        }

        [Fact]
        public void NextLvlAfterTheLastLevelOpensTheNextArea()
        {
            Areas areas = Fresh();
            areas.currentSelect = 0;
            areas.areas[0].levels.current = 3;
            areas.areas[0].levels.playAble = 3;
            // With the last level both current and open, nextLvl opens area 1, clears the area
            // selection to -1 and leaves the level index at 3.
            areas.nextLvl();
            Assert.Equal(1, areas.currentPlayAble);
            Assert.Equal(-1, areas.currentSelect);
            Assert.Equal(3, areas.areas[0].levels.current);
        }

        [Fact]
        public void WillBeUnlockedLVLOnlyForTheNewestLevelBeforeTheLast()
        {
            Areas areas = Fresh();
            Levels levels = areas.areas[0].levels;
            areas.currentSelect = 0;
            // Fresh: current 0 equals playAble 0, and this is not the last level, so true.
            Assert.True(areas.willBeUnlockedLVL());

            levels.playAble = 2;
            // playAble 2 is ahead of current 0, so playing level 0 would open nothing.
            Assert.False(areas.willBeUnlockedLVL());

            levels.current = 3;
            levels.playAble = 3;
            // At the last level (3 of 3) there is no next level to open.
            Assert.False(areas.willBeUnlockedLVL());
        }

        [Fact]
        public void GetCurrentAreaWithNoSelectionIsNull()
        {
            Areas areas = Fresh();
            Assert.Null(areas.getCurrentArea());
        }
    }
}
