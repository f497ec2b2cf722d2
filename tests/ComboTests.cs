/*
 * Plays level_1 through the Play harness to test the combo system from end to end. Level() clears
 * the level's own enemies and returns an EventLog. Kills then come either from frozen prefabs
 * placed by Enemy() or from ENEMY_WILLDIE events that Kill() sends straight to the camera's
 * EventDispatcher; COMBO_CHAIN is sent the same way. Each test moves time on with "wait" and "key"
 * commands, then reads animator state names, sprite names, counter fields and logged events. Each
 * ends by requiring that the engine recorded no exceptions.
 */
using System.Linq;
using enemy;
using Example;
using syvefen;
using UnityEngine;
using weapons;
using Xunit;

namespace Tests
{
    /// <summary>Combo counter, helper drones, the drone signal, mortar and chain in level_1.</summary>
    public class ComboTests
    {
        /// <summary>
        /// level_1 as the example builds it, its waves stopped and their first two ants taken off,
        /// so the enemies in play are the test's own.
        /// </summary>
        private static EventLog Level()
        {
            Play.Start();
            Play.Run("scene level_1");
            EventLog log = Play.Listen();
            // The spawner is switched off before the two ants it has already made are destroyed,
            // so no new wave enemy turns up. The short wait then lets the destroys take effect
            // before the test places its own enemies.
            Play.Find<PlayWave>("Spawner").enabled = false;
            Object.Destroy(Play.Find("P_Ant(Clone)"));
            Object.Destroy(Play.Find("P_NegAnt(Clone)"));
            Play.Run("wait 0.1");
            return log;
        }

        /// <summary>An enemy held still at x, y.</summary>
        private static GameObject Enemy(GameObject prefab, float x, float y)
        {
            GameObject g = (GameObject)Object.Instantiate(prefab, new Vector3(x, y, -1), new Quaternion());
            // Either movement script may be absent on a prefab, hence the null checks. Disabling
            // them keeps the enemy where it was placed.
            if (g.GetComponent<GAntMove>() != null) g.GetComponent<GAntMove>().enabled = false;
            if (g.GetComponent<BeetleMove>() != null) g.GetComponent<BeetleMove>().enabled = false;
            return g;
        }

        private static void Kill(EnemyType type)
        {
            // The sender is null, so the counter registers a kill of that type without any enemy
            // in the scene.
            Play.Camera<EventDispatcher>().sendEvent(new ENEMY_WILLDIE(null, type));
        }

        private static string[] Lights(ComboCounter counter)
        {
            // One state name per combo light, in comboSprites order, so the assertions also check
            // which lights are lit.
            return counter.comboSprites.Select(s => s.GetComponent<Animator>().stateName).ToArray();
        }

        [Fact]
        public void FiveKillsBringAHelperAndTheComboSignalMakesItFireAShell()
        {
            EventLog log = Level();
            ComboCounter counter = Play.Find<ComboCounter>("ComboCounter");
            SpriteRenderer number = Play.Find<SpriteRenderer>("ComboNumber");
            for (int i = 0; i < 5; i++) Enemy(Prefabs.Beetle, i, 0);
            // The next assertion requires that holding A for 1.1 seconds killed all five beetles
            // standing at x 0 to 4.
            Play.Run("key A down", "wait 1.1", "key A up");
            Assert.Equal(5, log.Of<ENEMY_WILLDIE>().Count(w => w.type == EnemyType.BEETLE));

            Play.Run("wait 0.5");
            Assert.Equal(new[] { "on", "on", "on", "on", "on" }, Lights(counter));
            Assert.Equal("combo_helper_red", number.sprite.name);
            // The fifth kill lights all five lamps, but the count itself is already back to 0.
            Assert.Equal(0, counter.combo);
            Assert.Equal("open", Play.Find<Animator>("Chute").stateName);
            GameObject helper = null;
            // The assignment inside the condition keeps the helper that was found. A mortar is
            // expected because the fifth kill was a red beetle.
            Assert.True(Play.Until(() => (helper = Play.Find("P_HelperMortar(Clone)")) != null, 1.5f));
            Assert.Null(Play.Find("P_HelperChain(Clone)"));
            Play.Run("wait 0.1");
            Assert.Equal("first", helper.GetComponentInChildren<FirstHelper>().GetComponent<Animator>().stateName);
            Assert.True(Play.Until(() => helper.GetComponent<HelperMove>().enabled, 1));
            Assert.True(Play.Until(() => helper.transform.position.x > -4.5f, 10));
            Assert.InRange(helper.transform.position.y, 1.5f, 2.1f);

            GameObject[] ants = new[] { -4, -2, 0, 2, 4, 6 }.Select(x => Enemy(Prefabs.Ant, x, 0)).ToArray();
            Collider2D body = helper.GetComponent<Collider2D>();
            // Each round takes 0.5 seconds, so the loop gives the helper at most 10 seconds. It
            // stops early once the helper's collider goes off, and the assertion below requires
            // that this happens.
            for (int i = 0; i < 20 && body.enabled; i++) Play.Run("key D down", "key A down", "wait 0.25", "key A up", "key D up", "wait 0.25");
            Assert.False(body.enabled);
            Assert.NotNull(Play.Find("P_Shell(Clone)"));
            float x0 = helper.transform.position.x;
            Play.Run("wait 0.1");
            ENEMY_HIT hit = log.Of<ENEMY_HIT>().First(h => h.weaponType == WeaponType.MULTI);
            // The first MULTI hit takes an ant from charge 3 to 0. The ant hit lies within 1.5 of
            // where the helper stood when the shell appeared.
            Assert.Equal((3, 0), (hit.previousCharge, hit.chargeAfterHit));
            Assert.Contains(hit.sender, ants);
            Assert.InRange(hit.sender.transform.position.x, x0 - 1.5f, x0 + 1.5f);

            Play.Run("wait 1");
            // Comparing with == follows Unity's rule that a destroyed object compares equal to
            // null, while its C# reference is not null, so Assert.Null would not apply.
            Assert.True(helper == null);
            Assert.Null(Play.Find("P_Shell(Clone)"));
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void TheChainHitsTheNearestThenHopsWithinEachRangeOnceEachAndStopsAtAMiss()
        {
            EventLog log = Level();
            GameObject a = Enemy(Prefabs.Ant, 0.5f, 0);   // 1.5 from the point: first
            GameObject b = Enemy(Prefabs.Ant, -5, 0);     // 4 from the point, 5.5 from a
            GameObject c = Enemy(Prefabs.Ant, 3.5f, 0);   // 3 from a
            GameObject d = Enemy(Prefabs.Ant, 3.5f, 3.2f); // 3.2 from c, where a is 3 but taken
            GameObject e = Enemy(Prefabs.Ant, 7, 0);      // 3.5 from c, 4.7 from d
            Play.Run("wait 0.1");
            Play.Camera<EventDispatcher>().sendEvent(new COMBO_CHAIN(null, new Vector3(-1, 0, 0)));
            // Trace: a is nearest to the point. From a, c at 3 is the only hop, since b is 5.5
            // away. From c, d at 3.2 beats e at 3.5. From d, a is already taken and e is 4.7 away,
            // so the chain ends and b and e keep their charge of 3.
            Assert.Equal(new[] { a, c, d }, log.Of<ENEMY_HIT>().Select(h => h.sender));
            Assert.All(log.Of<ENEMY_HIT>(), h => Assert.Equal(WeaponType.DIV, h.weaponType));
            Assert.Equal(3, b.GetComponent<GAntAttributes>().charge);
            Assert.Equal(3, e.GetComponent<GAntAttributes>().charge);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void KillsFillTheCounterAndTheFifthKillsColourPicksTheHelper()
        {
            Level();
            ComboCounter counter = Play.Find<ComboCounter>("ComboCounter");
            SpriteRenderer number = Play.Find<SpriteRenderer>("ComboNumber");
            Kill(EnemyType.ANT);
            Kill(EnemyType.BEETLE);
            Play.Run("wait 0.6");
            // After ANT and BEETLE, two lights are on and the number is red. The next kill,
            // ANTNEG, turns the number and the back panel blue, so the colour follows the latest
            // kill.
            Assert.Equal(new[] { "on", "on", "off", "off", "off" }, Lights(counter));
            Assert.Equal("combo_2_red", number.sprite.name);
            Kill(EnemyType.ANTNEG);
            Play.Run("wait 0.6");
            Assert.Equal("combo_3_blue", number.sprite.name);
            Assert.True(Play.Find("BackBlue").activeSelf);

            Kill(EnemyType.ANT);
            Kill(EnemyType.BEETLENEG);
            Play.Run("wait 0.6");
            // The fifth kill is a BEETLENEG, so the drone carries the CHAIN helper and the number
            // shows the blue helper sprite.
            Assert.Equal(DroneGrabber.HelperType.CHAIN, Play.Find<DroneGrabber>("P_Drone(Clone)").type);
            Assert.Equal(ComboState.SPAWNING, counter.comboButton.comboState);
            Assert.Equal("combo_helper_blue", number.sprite.name);
            // A kill while the helper is spawning does not start a new count.
            Kill(EnemyType.ANT);
            Play.Run("wait 0.6");
            Assert.Equal(0, counter.combo);

            Assert.True(Play.Until(() => Play.Find("P_HelperChain(Clone)") != null, 1));
            Assert.Null(Play.Find("P_HelperMortar(Clone)"));
            Play.Run("wait 1");
            Assert.Equal(new[] { "off", "off", "off", "off", "off" }, Lights(counter));
            Assert.Equal("combo_hint", number.sprite.name);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void TheCountDrainsOnlyAfterResetComboTimeWithoutAKill()
        {
            Level();
            ComboCounter counter = Play.Find<ComboCounter>("ComboCounter");
            // Kills 4 seconds apart keep the count at 2. Then 6.5 seconds after the last kill it
            // has drained to 0, which places resetComboTime between those two gaps.
            Kill(EnemyType.ANT);
            Play.Run("wait 4");
            Kill(EnemyType.ANT);
            Play.Run("wait 4");
            Assert.Equal(2, counter.combo);
            Play.Run("wait 2.5");
            Assert.Equal(0, counter.combo);
            Assert.Equal(new[] { "off", "off", "off", "off", "off" }, Lights(counter));
            Assert.Equal("combo_0_red", Play.Find<SpriteRenderer>("ComboNumber").sprite.name);
            Assert.Empty(EngineHost.Exceptions);
        }
    }
}
