/*
 * Tests three sets of game rules. The first is how ModuleToScene parses a wave module text into
 * frames of lane enemies. The second is how each enemy kind's charge reacts to plus, minus,
 * multiply and divide. The third is the bounds check used for buttons. The enemy tests spawn a
 * prefab through Play, then call the attribute methods directly and read the charge and the logged
 * events.
 */
using enemy;
using syvefen;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The wave file format, the charge arithmetic of each enemy kind, and the button hit test.</summary>
    public class EnemyRuleTests
    {
        /// <summary>
        /// Frame 0 holds an UP ant on lane 0 and a negative ant on lane 4 with a probability of
        /// 0.5. Frame 3 holds a beetle on lane 2 with a grub satellite. The satellite does not
        /// count as a separate enemy in totalEnemies.
        /// </summary>
        private const string Module = "frames:6\nframe:0\nlane:0\nname:MA_ENEMY/MA_ANT/ENEMY_ant\ndirection:UP\n"
            + "lane:4\nname:MA_ENEMY/MA_ANT/ENEMY_negant:0.5\n#\nframe:3\nlane:2\nname:MA_ENEMY/MA_BEETLE/BEETLE_RED/ENEMY_beetle\n"
            + "satellite:MA_ENEMY/MA_GRUB/ENEMY_grub";

        [Fact]
        public void ModulesShiftByTheirOffsetAndSkipFramesBeforeTheStart()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            // German culture writes decimals with a comma, so parsing "0.5" under it checks that
            // the probability is read independently of the culture. The old culture is put back
            // before the asserts.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            ModuleToScene.ModuleAttributes m = ModuleToScene.readFromFile(new TextAsset(Module), 10, 0);
            System.Globalization.CultureInfo.CurrentCulture = culture;
            Assert.Equal((6, 3), (m.totalFrames, m.totalEnemies));
            // The second argument is added to each frame number, so 0 and 3 become 10 and 13.
            Assert.Equal(new[] { 10, 13 }, m.frames.ConvertAll(f => f.frame).ToArray());
            LaneEnemy up = m.frames[0].laneEnemies[0];
            LaneEnemy neg = m.frames[0].laneEnemies[1];
            LaneEnemy beetle = m.frames[1].laneEnemies[0];
            Assert.Equal((0, LaneEnemy.Direction.UP, 1f), (up.lane, up.direction, up.probability));
            // Without a direction line the direction is NONE. Without a probability the value is
            // 1, as the ant above shows.
            Assert.Equal((4, LaneEnemy.Direction.NONE, 0.5f), (neg.lane, neg.direction, neg.probability));
            Assert.Equal(("MA_ENEMY/MA_BEETLE/BEETLE_RED/ENEMY_beetle", "MA_ENEMY/MA_GRUB/ENEMY_grub"), (beetle.assetPath, beetle.satellite));

            // With a start of 2, frame 0 is skipped and frame 3 keeps its number. Only the beetle
            // is counted.
            ModuleToScene.ModuleAttributes late = ModuleToScene.readFromFile(new TextAsset(Module), 0, 2);
            Assert.Equal(1, late.totalEnemies);
            Assert.Equal(3, Assert.Single(late.frames).frame);
        }

        private static T Spawn<T>(System.Func<GameObject> prefab) where T : Component
        {
            Play.Start();
            GameObject g = (GameObject)Object.Instantiate(prefab(), new Vector3(3, 0, -1), new Quaternion());
            // The log is opened only after this wait, so events from spawning never appear in a
            // test's log.
            Play.Run("wait 0.1");
            return g.GetComponent<T>();
        }

        [Fact]
        public void RedAntsLoseChargeToPlusAndAreResetByMinus()
        {
            GAntAttributes ant = Spawn<GAntAttributes>(() => Example.Prefabs.Ant);
            EventLog log = Play.Listen();
            ant.addLife();
            Assert.Equal(2, ant.charge);
            ant.subLife();
            // Minus on a red ant overcharges it: the charge goes back to 3 and one
            // ENEMY_OVERCHARGED is logged. Afterwards a plus leaves it at 3.
            Assert.Equal(3, ant.charge);
            Assert.Single(log.Of<ENEMY_OVERCHARGED>());
            ant.addLife();
            Assert.Equal(3, ant.charge);
            ant.multiLife(2);
            // Multiplying by 2 brings the charge to 0, sends a single ENEMY_WILLDIE and switches
            // off the collider.
            Assert.Equal(0, ant.charge);
            Assert.Single(log.Of<ENEMY_WILLDIE>());
            Assert.False(ant.GetComponent<Collider2D>().enabled);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void BlueAntsLoseChargeToMinusAndAreResetByPlus()
        {
            GAntAttributes ant = Spawn<GAntAttributes>(() => Example.Prefabs.NegAnt);
            EventLog log = Play.Listen();
            ant.subLife();
            Assert.Equal(2, ant.charge);
            ant.addLife();
            Assert.Equal(3, ant.charge);
            Assert.Single(log.Of<ENEMY_UNDERCHARGED>());
            ant.subLife();
            Assert.Equal(3, ant.charge);
            ant.divLife(2);
            Assert.Equal(0, ant.charge);
            Assert.Single(log.Of<ENEMY_WILLDIE>());
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void BeetlesCountUpDownDoubleAndHalveAndLeaveOnceChanged()
        {
            BeetleAttributes beetle = Spawn<BeetleAttributes>(() => Example.Prefabs.Beetle);
            EventLog log = Play.Listen();
            beetle.multiLife(2);
            // A beetle that starts at charge 1 doubles to 2 and sends ENEMY_WILLDIE on that first
            // change. The later changes, 3, then 3/2 rounded down to 1, then 0, add no second one.
            Assert.Equal(2, beetle.charge);
            Assert.Single(log.Of<ENEMY_WILLDIE>());
            Play.Run("wait 0.1");
            beetle.addLife();
            Assert.Equal(3, beetle.charge);
            beetle.divLife(2);
            Assert.Equal(1, beetle.charge);
            beetle.subLife();
            Assert.Equal(0, beetle.charge);
            Assert.Single(log.Of<ENEMY_WILLDIE>());
            Play.Run("wait 1");
            // One second later the beetle is gone, and exactly one ENEMY_DESTROYED was logged.
            Assert.True(beetle == null);
            Assert.Single(log.Of<ENEMY_DESTROYED>());
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void ButtonBoundsIncludeTheirEdgesAndIgnoreDepth()
        {
            // The extents are 0.75, so x runs from 6.25 to 7.75 and y from -4.25 to -2.75. The
            // first two points lie on corners at depths 5 and -5 and count as inside. 7.8 and -4.3
            // are just outside.
            Bounds b = new Bounds(new Vector3(7, -3.5f, 0), new Vector3(1.5f, 1.5f, 0));
            Assert.True(Utils.BoundaryCheck.checkBoundary(b, new Vector3(7.75f, -2.75f, 5)));
            Assert.True(Utils.BoundaryCheck.checkBoundary(b, new Vector3(6.25f, -4.25f, -5)));
            Assert.False(Utils.BoundaryCheck.checkBoundary(b, new Vector3(7.8f, -3.5f, 0)));
            Assert.False(Utils.BoundaryCheck.checkBoundary(b, new Vector3(7, -4.3f, 0)));
        }
    }
}
