/*
 * Walks a level's flow from the title through play to its end. It covers pausing, resuming and
 * leaving through the map. It also checks the victory and lost screens and how they write score,
 * current and playAble into the first area's Levels. The tests click screen points and buttons via
 * Play. LevelManager's win rule is tested by calling its handlers directly.
 */
using enemy;
using syvefen;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The pause menu and the level's end: victory and lost screens, score and unlock.</summary>
    public class LevelFlowTests
    {
        /// <summary>
        /// Clicking this screen point opens the pause menu.
        /// </summary>
        private static readonly string Pause = "click 7.3 4";

        [Fact]
        public void PauseStopsTimeResumeRestoresItAndMapLeadsToTheTitle()
        {
            Play.Start();
            Play.IntoTitle();
            Play.Engage(0);
            Play.Run(Pause, "wait 0.5");
            Assert.Equal(0, Time.timeScale);
            Assert.True(Play.Find("PauseMenu").activeSelf);
            // While paused, time is stopped and the background is shown with an alpha between 0.7
            // and 0.8.
            Assert.InRange(Play.Find<SpriteRenderer>("Background").color.a, 0.7f, 0.8f);

            Play.Run("click 0 1", "wait 1");
            Assert.Equal(1, Time.timeScale);
            Assert.False(Play.Find("PauseMenu").activeSelf);
            Assert.False(Play.Find("Background").activeSelf);

            // Leaving through the map ("click 0 -1") brings back normal time and the title. Level
            // 0 keeps a score of 0, since nothing was won.
            Play.Run(Pause, "wait 0.5", "click 0 -1", "wait 1.2");
            Assert.Equal(1, Time.timeScale);
            Assert.True(Play.Find("TitleRoot") != null);
            Assert.Null(Play.Find("LevelRoot"));
            Assert.Equal(0, Play.Camera<Areas>().areas[0].levels.levels[0].score);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void AWonLevelSavesItsScoreAndOpensTheNextAndALostOneOffersRetry()
        {
            Play.Start();
            Areas areas = Play.Camera<Areas>();
            Play.IntoTitle();
            Play.Engage(0);
            EventLog log = Play.Listen();
            // Every enemy goes as soon as it comes.
            Assert.True(Play.Until(() =>
            {
                foreach (GameObject enemy in new[] { Play.Find("P_Ant(Clone)"), Play.Find("P_NegAnt(Clone)"), Play.Find("P_Beetle(Clone)") })
                {
                    if (enemy != null) Object.Destroy(enemy);
                }
                // The condition is only met once exactly one GAME_WON has been logged, within 12
                // seconds.
                return log.Of<GAME_WON>().Count == 1;
            }, 12));
            Play.Run("wait 1.1");
            Assert.True(Play.Find("P_VictoryScreen(Clone)") != null);
            Assert.Equal("report_3", Play.Find<SpriteRenderer>("Report").sprite.name);
            Assert.True(Play.Find("NextBtn").activeSelf);
            Assert.Equal("next_unlocked", Play.Find<SpriteRenderer>("UnlockedNext").sprite.name);

            Play.Run("click -3 -2", "wait 1.2");
            Assert.True(Play.Find("TitleRoot") != null);
            Levels progress = areas.areas[0].levels;
            // The win saves score 3 for level 0 and moves current and playAble on to 1. The title
            // then shows Level2 and score_3 for Level1.
            Assert.Equal((3, 1, 1), (progress.levels[0].score, progress.current, progress.playAble));
            Play.Run("wait 1");
            Assert.True(Play.Find("Level2").activeSelf);
            Assert.Equal("score_3", Play.Find<SpriteRenderer>("Level1Score").sprite.name);

            Play.Run("click " + Play.At(Example.TitleScene.Level(1)), "wait 2", "click " + Play.At(Example.TitleScene.EngageIn), "wait 1.2");
            Assert.Equal("level_2", areas.currentScene);
            // Nothing removes the level_2 enemies, so within 80 seconds the wall's life falls to 0
            // and the lost screen appears. "click -2 -2" then retries: the same level reloads with
            // life 3.
            Assert.True(Play.Until(() => Play.Find("P_LostScreen(Clone)") != null, 80));
            Assert.Equal(0, Play.Find<PlayerLife>("Wall").life);
            Play.Run("click -2 -2", "wait 1.2");
            Assert.Null(Play.Find("P_LostScreen(Clone)"));
            Assert.Equal(3, Play.Find<PlayerLife>("Wall").life);
            Assert.Equal("level_2", elsarex.ComponentInstances.Instance.LevelLoaded);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void TheLevelIsWonOnlyWhenTheLastOneIsOutAndNoEnemyIsLeft()
        {
            Play.Start();
            EventLog log = Play.Listen();
            LevelManager manager = new GameObject("LevelManager").AddComponent<LevelManager>();
            Play.Run("wait 0.1");
            GameObject enemy = new GameObject("Enemy");
            manager.onIncoming(new ENEMY_INCOMING(enemy, EnemyType.ANT));
            manager.onIncoming(new ENEMY_INCOMING(enemy, EnemyType.ANT));
            manager.onLastOne(new ENEMY_LASTONE(enemy, EnemyType.INDETERMINATE));
            // Two incoming enemies and the last-one signal arrive, but only one enemy is
            // destroyed, so no win yet. The second destroy brings the win.
            manager.onEnemyDestroyed(new ENEMY_DESTROYED(enemy, EnemyType.ANT));
            Assert.Empty(log.Of<GAME_WON>());
            manager.onEnemyDestroyed(new ENEMY_DESTROYED(enemy, EnemyType.ANT));
            Assert.Single(log.Of<GAME_WON>());

            LevelManager early = new GameObject("Early").AddComponent<LevelManager>();
            Play.Run("wait 0.1");
            early.onIncoming(new ENEMY_INCOMING(enemy, EnemyType.ANT));
            early.onEnemyDestroyed(new ENEMY_DESTROYED(enemy, EnemyType.ANT));
            // Here the only enemy is destroyed before the last-one signal arrives. This manager
            // never wins, and Single still counts only the first manager's win.
            early.onLastOne(new ENEMY_LASTONE(enemy, EnemyType.INDETERMINATE));
            Assert.Single(log.Of<GAME_WON>());
        }

        /// <summary>level_1 entered with level index current of the area selected and its mode set.</summary>
        private static Levels InLevel(int current, int selected, int score)
        {
            Play.Start();
            Play.Run("scene level_1", "wait 0.1");
            Levels progress = Play.Camera<Areas>().areas[0].levels;
            // current and playAble are set to the same index. The score argument goes into both
            // score and challengeScore.
            progress.current = progress.playAble = current;
            progress.getCurrent().selected = selected;
            progress.getCurrent().score = progress.getCurrent().challengeScore = score;
            return progress;
        }

        private static void Press(GameObject screen, string button)
        {
            Object.Instantiate(screen);
            Play.Run("wait 0.1");
            // The button is looked up after the wait, once the screen exists. Its world position
            // is turned into a click point by Play.At.
            Vector3 at = Play.Find(button).transform.position;
            Play.Run("click " + Play.At(at));
        }

        [Fact]
        public void ScoresAreKeptForLevelsAndChallengesWonOrNot()
        {
            Levels progress = InLevel(1, 0, 1);
            Press(Example.Prefabs.VictoryScreen, "MapBtn");
            // A normal win over score 1 saves 3 and moves current and playAble to 2. A challenge
            // win saves challengeScore 3, keeps score 1 and current 1, but still raises playAble
            // to 2. A normal loss writes score 0 and moves nothing. A challenge loss leaves
            // challengeScore at 2.
            Assert.Equal((3, 2, 2), (progress.levels[1].score, progress.current, progress.playAble));

            progress = InLevel(1, 1, 1);
            Press(Example.Prefabs.VictoryScreen, "MapBtn");
            Assert.Equal((3, 1, 2, 1), (progress.levels[1].challengeScore, progress.levels[1].score, progress.current, progress.playAble));

            progress = InLevel(1, 0, -1);
            Press(Example.Prefabs.LostScreen, "MapBtn");
            Assert.Equal((0, 1, 1), (progress.levels[1].score, progress.current, progress.playAble));

            progress = InLevel(1, 1, 2);
            Press(Example.Prefabs.LostScreen, "MapBtn");
            Assert.Equal(2, progress.levels[1].challengeScore);
            Assert.Empty(EngineHost.Exceptions);
        }

        private static VictoryScreen Victory(int current, int selected, int score, int life, bool areaFinished = false)
        {
            Levels progress = InLevel(current, selected, score);
            if (areaFinished)
            {
                // The area counts as finished: currentPlayAble on Areas is 1 and playAble in the
                // area is 3.
                Play.Camera<Areas>().currentPlayAble = 1;
                progress.playAble = 3;
            }
            VictoryScreen screen = ((GameObject)Object.Instantiate(Example.Prefabs.VictoryScreen)).GetComponent<VictoryScreen>();
            // life is set after Instantiate but before the wait, so it is already in place when
            // the screen first runs.
            screen.life = life;
            Play.Run("wait 0.1");
            return screen;
        }

        [Fact]
        public void VictoryOffersNextAndHintsWhatItUnlocks()
        {
            VictoryScreen open = Victory(1, 0, -1, 3);
            // A first win on level 1 shows Next and the next-level hint, with no map hint. A win
            // over score 2 in a finished area shows only the challenge hint. On level 3 Next is
            // hidden and shows no hint. A challenge win also hides Next.
            Assert.True(open.next.activeSelf);
            Assert.Equal("next_unlocked", open.unlockedNext.sprite.name);
            Assert.Null(open.unlockedMap.sprite);

            VictoryScreen replay = Victory(1, 0, 2, 3, true);
            Assert.Null(replay.unlockedNext.sprite);
            Assert.Equal("challenge_unlocked", replay.unlockedMap.sprite.name);

            VictoryScreen last = Victory(3, 0, -1, 2);
            Assert.False(last.next.activeSelf);
            Assert.Null(last.unlockedNext.sprite);

            VictoryScreen challenge = Victory(1, 1, -1, 3);
            Assert.False(challenge.next.activeSelf);
            Assert.Empty(EngineHost.Exceptions);
        }
    }
}
