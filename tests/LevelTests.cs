/*
 * Drives level scenes through the scripted Play runner and checks transforms, components and
 * logged events against level_1 as the example builds it. Each test starts with Level, which loads
 * a scene and returns the event log. Weapon tests then call Frozen so their shots meet a target
 * that stays put. Assertions read state between Play.Run steps, so each wait length decides which
 * moment is observed. Every test ends by requiring that the engine host recorded no exceptions.
 */
using System.Linq;
using enemy;
using syvefen;
using UnityEngine;
using weapons;
using Xunit;

namespace Tests
{
    /// <summary>Steering, cannon, beam, waves and enemies in level_1 as the example builds it.</summary>
    public class LevelTests
    {
        /// <summary>
        /// The log is taken only after the scene has loaded, so enemies spawned during loading
        /// never appear in it; the wave test relies on this when it expects just two spawn events
        /// although two ants already exist.
        /// </summary>
        private static EventLog Level(string name)
        {
            Play.Start();
            Play.Run("scene " + name);
            return Play.Listen();
        }

        /// <summary>An enemy of level_1's first wave, held still in front of the train.</summary>
        private static GameObject Frozen(string prefab)
        {
            // Instantiated prefabs carry Unity's "(Clone)" suffix, so this finds the spawned enemy
            // and not the prefab itself.
            GameObject ant = Play.Find(prefab + "(Clone)");
            // Disabling GAntMove keeps the position set next from being changed by that
            // component's updates, so every shot meets the enemy at the same spot.
            ant.GetComponent<GAntMove>().enabled = false;
            ant.transform.position = new Vector3(2, 0, -1);
            return ant;
        }

        [Fact]
        public void KeysSteerTheTrainAlongItsRailAndStopAtTheTop()
        {
            Level("level_1");
            Transform train = Play.Find("Train").transform;
            Play.Run("key W down", "wait 0.5");
            // Holding W for 0.5 s lifts the train into 1.0–1.25; this is not yet the top.
            Assert.InRange(train.position.y, 1.0f, 1.25f);
            Play.Run("wait 1", "key W up", "wait 0.5");
            // After 1.5 s of W in total the train sits exactly at y 2, and x is unchanged at -6.5,
            // so the rise is clamped at the top of the rail.
            Assert.Equal(new Vector3(-6.5f, 2, 0), train.position);
            Play.Run("key S down", "wait 0.5", "key S up");
            // Half a second of S brings it back down to 0.75–1.0, and x still does not move, so
            // steering acts on y only.
            Assert.InRange(train.position.y, 0.75f, 1.0f);
            Assert.Equal(-6.5f, train.position.x);

            Level("level_4");
            // level_4 steers by gyro instead of keys; a tilt of 0.1 lifts the train, and the 1.2 s
            // wait comes before the first reading.
            Play.Run("wait 1.2", "gyro 0.1 0 0 1", "wait 0.2");
            Transform gyroTrain = Play.Find<GyroBehaviour>("Train").transform;
            Assert.InRange(gyroTrain.position.y, 0.6f, 1.0f);
            Play.Run("wait 1");
            // One more second of the same tilt reaches exactly y 2, the same top as key steering.
            Assert.Equal(2, gyroTrain.position.y);
            Play.Run("gyro -0.1 0 0 1", "wait 2");
            // A tilt of -0.1 held for 2 s ends exactly at y -2, so the gyro train is clamped to
            // the range -2..2.
            Assert.Equal(-2, gyroTrain.position.y);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void ThreeCannonHitsTakeOneChargeFromARedAnt()
        {
            EventLog log = Level("level_1");
            GameObject ant = Frozen("P_Ant");
            // D is held for 0.5 s, then 1.5 s pass so that every shot of the burst can land.
            Play.Run("key D down", "wait 0.5", "key D up", "wait 1.5");
            Assert.Equal(2, ant.GetComponent<GAntAttributes>().charge);
            ENEMY_HIT hit = Assert.Single(log.Of<ENEMY_HIT>());
            // Although the burst is named as three hits, the log holds a single PLUS ENEMY_HIT
            // taking the charge from 3 to 2.
            Assert.Equal((3, 2, WeaponType.PLUS), (hit.previousCharge, hit.chargeAfterHit, hit.weaponType));
            // No P_Ion clone is left once the burst has landed.
            Assert.Null(Play.Find("P_Ion(Clone)"));
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void TheBeamChargesThenTakesChargeOverTimeUntilReleased()
        {
            EventLog log = Level("level_1");
            GameObject ant = Frozen("P_NegAnt");
            GAntAttributes charge = ant.GetComponent<GAntAttributes>();
            Transform hud = Play.Find("ChargeHUD").transform;
            // After 0.25 s on A, the HUD bar stands near half height and one MINUS shot is logged,
            // but the charge is still 3.
            Play.Run("key A down", "wait 0.25");
            Assert.InRange(hud.localScale.y, 0.4f, 0.6f);
            Assert.Equal(WeaponType.MINUS, Assert.Single(log.Of<WEAPON_SHOT>()).type);
            Assert.Equal(3, charge.charge);
            Play.Run("wait 0.35");
            // 0.6 s after the press the charge has dropped to 2; at 1.1 s it is 1, so roughly one
            // charge goes per half second while the beam stays on.
            Assert.Equal(2, charge.charge);
            Play.Run("wait 0.5");
            Assert.Equal(1, charge.charge);
            // Releasing A stops the drain: the charge stays 1, the BeamHandler collider is off and
            // the bar is back at 0.01.
            Play.Run("key A up", "wait 1");
            Assert.Equal(1, charge.charge);
            Assert.False(Play.Find<BoxCollider2D>("BeamHandler").enabled);
            Assert.Equal(0.01f, hud.localScale.y);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void WavesSpawnAtTheirTimesAndLanesAndTheHudCountsDown()
        {
            EventLog log = Level("level_1");
            // Spawn times below are measured from this moment, just after the scene has loaded.
            float start = Time.time;
            SpriteRenderer ones = Play.Find<SpriteRenderer>("HudDigit0");
            // The ones digit of the HUD count starts at 4.
            Assert.Equal("digit_4", ones.sprite.name);
            Assert.Equal(2, Play.Find("P_Ant(Clone)").transform.position.y);
            Assert.Equal(-2, Play.Find("P_NegAnt(Clone)").transform.position.y);
            // Lane4 shows the incoming_1 sprite before any logged spawn.
            Assert.Equal("incoming_1", Play.Find<SpriteRenderer>("Lane4").sprite.name);
            // Waits up to 9 s for the first grub to appear.
            Assert.True(Play.Until(() => Play.Find("P_Grub(Clone)") != null, 9));
            Assert.Equal(1, Play.Find("P_Grub(Clone)").transform.position.y);
            Play.Run("wait 1");
            var spawns = log.Of<ENEMY_SPAWNED>().Select(s => (s.type, s.lane)).ToArray();
            // Only the spawns after loading are logged: a BEETLE in lane 2, then an ANT in lane 1.
            Assert.Equal(new[] { (EnemyType.BEETLE, 2), (EnemyType.ANT, 1) }, spawns);
            float[] times = log.events.Where(x => x.e is ENEMY_SPAWNED).Select(x => x.time - start).ToArray();
            // Rounded to whole seconds, these spawns come 3 s and 8 s after loading.
            Assert.Equal(new[] { 3f, 8f }, times.Select(t => (float)System.Math.Round(t)).ToArray());
            Assert.True(Play.Find<LevelManager>("LevelManager").finalEnemy);

            GameObject grub = Play.Find("P_Grub(Clone)");
            // The grub is a child of an ant at y 1, which matches the lane-1 ant spawned after
            // loading.
            Assert.Equal("P_Ant(Clone)", grub.transform.parent.name);
            Assert.Equal(1, grub.transform.parent.position.y);
            Vector3 orbit = grub.transform.localPosition;
            Play.Run("wait 0.5");
            // Its local position changes within 0.5 s, so it circles its parent instead of resting
            // on it.
            Assert.NotEqual(orbit, grub.transform.localPosition);

            // Waits up to 30 s for the first ENEMY_DESTROYED; the HUD count then drops from 4 to
            // 3.
            Assert.True(Play.Until(() => log.Of<ENEMY_DESTROYED>().Count == 1, 30));
            Assert.Equal("digit_3", ones.sprite.name);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void AModuleSpawnsAnEnemyByItsProbabilityAndItsSatelliteOnItsLane()
        {
            EventLog log = Level("level_1_c");
            PlayModule level = Play.Find<PlayModule>("Spawner");
            // The scene's own module is disabled, so only the module added below spawns.
            level.enabled = false;
            PlayModule module = level.gameObject.AddComponent<PlayModule>();
            (module.assets, module.hudNumber) = (level.assets, level.hudNumber);
            // Of the two lane entries in this one frame, only the lane-4 entry is expected to
            // spawn, together with the grub named as its satellite.
            module.bindata = new TextAsset("frames:1\nframe:0\nlane:0\nname:MA_ENEMY/MA_ANT/ENEMY_ant:0\n"
                + "lane:4\nname:MA_ENEMY/MA_ANT/ENEMY_negant\nsatellite:MA_ENEMY/MA_GRUB/ENEMY_grub");
            Assert.True(Play.Until(() => log.Of<ENEMY_SPAWNED>().Count > 0, 1));
            Assert.Equal(4, Assert.Single(log.Of<ENEMY_SPAWNED>()).lane);
            // The satellite sits at y -2, the same height as P_NegAnt in level_1, so lane 4 maps
            // to y -2.
            Assert.Equal(-2, Play.Find("P_Grub(Clone)").transform.position.y);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void AnAntAtDivZeroDiesAndAnAntAtTheWallCostsALife()
        {
            EventLog log = Level("level_1");
            GameObject ant = Frozen("P_Ant");
            // Three bursts, each holding D for 0.5 s and then pausing 0.5 s, bring the charge from
            // 3 to 0.
            for (int burst = 0; burst < 3; burst++) Play.Run("key D down", "wait 0.5", "key D up", "wait 0.5");
            Play.Run("wait 0.5");
            Assert.Equal(0, ant.GetComponent<GAntAttributes>().charge);
            Assert.Single(log.Of<ENEMY_WILLDIE>());
            // At charge 0 the ant logs ENEMY_WILLDIE once and plays its death state.
            Assert.Equal("death", ant.GetComponent<Animator>().stateName);
            Play.Run("wait 0.5");
            // Unity's overloaded == reports a destroyed object as null even though the reference
            // still exists; this is how the removal is seen.
            Assert.True(ant == null);
            Assert.Single(log.Of<ENEMY_KILLED>());
            Assert.Equal(EnemyType.ANT, Assert.Single(log.Of<ENEMY_DESTROYED>()).type);

            PlayerLife wall = Play.Find<PlayerLife>("Wall");
            GameObject negAnt = Play.Find("P_NegAnt(Clone)");
            // Waits up to 40 s for the unfrozen P_NegAnt to reach the wall; life drops from 3 to
            // 2.
            Assert.True(Play.Until(() => wall.life < 3, 40));
            Assert.Equal(2, wall.life);
            Assert.True(negAnt.transform.position.x <= -8);
            Assert.True(Play.Until(() => negAnt == null, 5));
            // Once that ant is gone, life is still 2, so one ant costs exactly one life.
            Assert.Equal(2, wall.life);
            Assert.Empty(EngineHost.Exceptions);
        }
    }
}
