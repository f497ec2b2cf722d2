/*
 * Build passes one builder to Example.Build.Prefab, then registers the five enemy prefabs with
 * Resources under the path constants, so Resources.Load of those strings returns them before any
 * file lookup. Inside the builder the shared charge ball and popup effects come first, because
 * MakeAnt and MakeBeetle copy those static references into each enemy's attributes as they build.
 * Each Make method composes a sprite, a trigger of the same size, an AnimationTable and configured
 * components through the statically imported Build helpers. Effect is the common recipe for
 * sprites that either play once and call delteMe or stay. Enemies reads the static fields when
 * called, so it only gives prefabs after Build has filled them.
 */
using enemy;
using UnityEngine;
using weapons;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The prefabs the level scenes hand to their components, built once at start: projectiles,
    /// enemies and the small effects they spawn. Those the data names are registered under their
    /// Resources path.
    /// </summary>
    public static class Prefabs
    {
        /// <summary>
        /// Build registers the matching prefab under each path. The two beetle paths share the
        /// BEETLE_RED folder but differ in their last segment, so each key stays distinct, and
        /// registering a path again replaces the earlier prefab.
        /// </summary>
        public const string AntPath = "MA_ENEMY/MA_ANT/ENEMY_ant";
        public const string NegAntPath = "MA_ENEMY/MA_ANT/ENEMY_negant";
        public const string BeetlePath = "MA_ENEMY/MA_BEETLE/BEETLE_RED/ENEMY_beetle";
        public const string NegBeetlePath = "MA_ENEMY/MA_BEETLE/BEETLE_RED/ENEMY_negbeetle";
        public const string GrubPath = "MA_ENEMY/MA_GRUB/ENEMY_grub";

        /// <summary>
        /// These fields stay null until the builder in Build has assigned them; Enemies and the
        /// Resources registrations read whatever they hold at that moment.
        /// </summary>
        public static GameObject Ion, Casing, BeamCore;
        public static GameObject Ant, NegAnt, Beetle, NegBeetle, Grub;
        public static GameObject VictoryScreen, LostScreen;

        /// <summary>The charge ball and the hit popups and charge markers every enemy kind spawns.</summary>
        private static GameObject chargeBall, plusOne, minusOne, multiTwo, divTwo, overcharge, undercharge;

        public static void Build()
        {
            Example.Build.Prefab(() =>
            {
                Ion = MakeIon();
                Casing = Obj("P_Casing");
                Sprite(Casing, "casing", 0.2f, 0.1f);
                Add<Bullet>(Casing);
                // The charge ball and the six popups must exist before the MakeAnt and MakeBeetle
                // calls below, since those copy these fields into each enemy's attributes; built
                // later, every enemy would hold null for them.
                chargeBall = ChargeBall();
                plusOne = Effect("P_PlusOne", 0.5f, 0.4f);
                minusOne = Effect("P_MinusOne", 0.5f, 0.4f);
                multiTwo = Effect("P_MultiTwo", 0.5f, 0.4f);
                divTwo = Effect("P_DivTwo", 0.5f, 0.4f);
                // Life 0 makes the two charge markers lasting 1.2 by 1.2 sprites with no animator
                // or DeleteAnimationObject, while the four popups above play for 0.5 seconds at
                // 0.4 by 0.4.
                overcharge = Effect("P_Overcharge", 0, 1.2f);
                undercharge = Effect("P_Undercharge", 0, 1.2f);
                BeamCore = Obj("P_BeamCore");
                Sprite(BeamCore, "beam_core", 1, 0.4f);
                Animator(BeamCore);
                // Each MakeAnt and MakeBeetle call builds its own death, explosion and particle
                // objects, so the plain and negative kinds share only the pieces made above. The
                // bool picks the sprite, the negative flag and the exploder state, so P_NegAnt
                // gets the negant sprite, isNegAnt true and AntExploder.State.negant.
                Ant = MakeAnt<GAntAttributes>("P_Ant", EnemyType.ANT, false);
                NegAnt = MakeAnt<GAntAttributes>("P_NegAnt", EnemyType.ANTNEG, true);
                Beetle = MakeBeetle("P_Beetle", EnemyType.BEETLE, false);
                NegBeetle = MakeBeetle("P_NegBeetle", EnemyType.BEETLENEG, true);
                Grub = MakeGrub();
                Combo.BuildPrefabs();
                TutorialScene.BuildPrefabs();
                VictoryScreen = MakeVictoryScreen();
                LostScreen = MakeLostScreen();
                return Ion;
            });
            // These read Ant through Grub after the Prefab call returns, so each path is
            // registered with null unless the builder has run by this point.
            Resources.Register(AntPath, Ant);
            Resources.Register(NegAntPath, NegAnt);
            Resources.Register(BeetlePath, Beetle);
            Resources.Register(NegBeetlePath, NegBeetle);
            Resources.Register(GrubPath, Grub);
        }

        /// <summary>The enemies in EnemyType order, as PlayWave and PlayModule index them.</summary>
        public static GameObject[] Enemies()
        {
            // A new array on each call, holding the four ant and beetle prefabs at indices 0 to 3
            // as they stand at that moment; Grub is not in it, though it is registered under
            // GrubPath.
            return new[] { Ant, NegAnt, Beetle, NegBeetle };
        }

        /// <summary>A sprite whose clip ends in delteMe; with life 0 it stays.</summary>
        public static GameObject Effect(string name, float life, float size = 1)
        {
            // The name serves as both the object name and the sprite name, and size as both width
            // and height, so Effect("P_PlusOne", 0.5f, 0.4f) gives a 0.4 by 0.4 sprite named
            // P_PlusOne.
            GameObject g = Obj(name);
            Sprite(g, name, size, size);
            if (life > 0)
            {
                // One state, play, lasting life seconds with no next state, so it holds at its
                // end; its single event at time life calls delteMe, so with life 0.5 the call
                // lands on the first tick that takes the state time to 0.5 or past it.
                Animator(g, new AnimationTable().State("play", life).Event("play", life, "delteMe"));
                Add<DeleteAnimationObject>(g);
            }
            return g;
        }

        private static GameObject MakeIon()
        {
            GameObject g = Obj("P_Ion", tag: "plusIon");
            Sprite(g, "ion", 0.4f, 0.2f);
            Trigger(g, 0.4f, 0.2f);
            // fly loops on itself; setting onHit enters hit, which calls delteMe when its 0.2
            // seconds run out.
            Animator(g, new AnimationTable()
                .State("fly", 1, "fly")
                .State("hit", 0.2f)
                .Event("hit", 0.2f, "delteMe")
                .On("onHit", "hit"));
            Add<Projectile>(g, p =>
            {
                p.speed = 10;
                p.weaponType = WeaponType.PLUS;
            });
            return g;
        }

        private static ParticleSystem Particles(GameObject parent, string name)
        {
            // The particle object is made as a child of parent, and the ParticleSystem component
            // is returned rather than its object, which is the form the ant attributes store.
            return Add<ParticleSystem>(Obj(name, parent));
        }

        /// <summary>A charge ball: its gotDeleted clip ends in delteMe.</summary>
        private static GameObject ChargeBall()
        {
            GameObject g = Obj("P_ChargeBall");
            Sprite(g, "charge_ball", 0.2f, 0.2f);
            // idle loops; setting gotDeleted enters the 0.2-second deleted state, whose event
            // calls delteMe at its end.
            Animator(g, new AnimationTable()
                .State("idle", 1, "idle")
                .State("deleted", 0.2f)
                .Event("deleted", 0.2f, "delteMe")
                .On("gotDeleted", "deleted"));
            Add<DeleteAnimationObject>(g);
            return g;
        }

        /// <summary>An ant whose death clip ends in aboutToDie; T is the level or the tutorial kind.</summary>
        internal static GameObject MakeAnt<T>(string name, EnemyType type, bool negative) where T : AntAttributes
        {
            // The die particle is a separate root object, not a child of the ant, with a
            // 0.5-second ParticleSystem; only that component reaches the attributes through
            // dieGIP.
            GameObject dieParticle = Obj("P_AntDieParticle");
            Add<ParticleSystem>(dieParticle, p => p.duration = 0.5f);
            Add<ParticleLookAt>(dieParticle, l => l.hud = new Vector3(0, 4, 0));

            GameObject g = Obj(name);
            Sprite(g, negative ? "negant" : "ant", 1, 0.8f);
            Trigger(g, 1, 0.8f);
            // The death parameter enters the 0.6-second death state, which calls explodeMe at 0.2
            // and aboutToDie at 0.6 and then holds, having no next state.
            Animator(g, new AnimationTable()
                .State("walk", 1, "walk")
                .State("death", 0.6f)
                .Event("death", 0.2f, "explodeMe")
                .Event("death", 0.6f, "aboutToDie")
                .On("death", "death"));
            Add<GAntMove>(g, m =>
            {
                m.moveForward = true;
                m.speed = 0.6f;
                m.baseSpeed = 0.6f;
                // Seven entries, 0 to 0.6 in steps of 0.1, so any index read from it has to stay
                // within 0 to 6.
                m.speedUpByCharge = new float[] { 0, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f };
                m.stunTime = 0.2f;
                m.slowDownPoint = 1.6f;
                m.slowDownAnimation = 0.2f;
            });
            // The charge ball and popups are the instances shared with every enemy, while
            // gibCannon and gibBeam are new children of this ant and deathAnimation is a new
            // 0.5-second effect.
            Add<T>(g, a =>
            {
                a.enemyType = type;
                a.isNegAnt = negative;
                a.charge = 3;
                a.ticTimer = 0.5f;
                a.beamedThresholdTime = new[] { 0.5f, 0.3f };
                a.overChargeTime = 1;
                a.gibCannon = Particles(g, "GibCannon");
                a.gibBeam = Particles(g, "GibBeam");
                a.dieGIP = dieParticle.GetComponent<ParticleSystem>();
                a.chargeBall = chargeBall;
                a.plusone = plusOne;
                a.minusone = minusOne;
                a.multitwo = multiTwo;
                a.divtwo = divTwo;
                a.overcharge = overcharge;
                a.undercharge = undercharge;
                a.deathAnimation = Effect("P_AntDeath", 0.5f);
            });
            // EnemyManager and the attributes take the same type argument, so their enemy kinds
            // always agree.
            Add<EnemyManager>(g, m => m.enemyType = type);
            Add<ChainTarget>(g);
            Add<AttackWall>(g, w => w.hitPos = -4.5f);
            Add<FinalMove>(g, f => f.enabled = false);
            Add<AntExploder>(g, e =>
            {
                e.current = negative ? AntExploder.State.negant : AntExploder.State.ant;
                // The explosion removes itself after 0.5 seconds, while crater, charred and
                // crater2 use life 0 and stay.
                e.explosionAnimation = Effect("P_Explosion", 0.5f);
                e.crater = Effect("P_Crater", 0);
                e.charred = Effect("P_Charred", 0);
                e.crater2 = Effect("P_Crater2", 0);
            });
            return g;
        }

        private static GameObject MakeBeetle(string name, EnemyType type, bool negative)
        {
            // One explosion effect serves both the head and the death shard of this beetle kind,
            // so BeetHead and BeetleDeathPhysics point at the same object.
            GameObject explosion = Effect("P_BeetleExplosion", 0.5f);

            GameObject head = Obj("P_BeetleHead");
            Sprite(head, "beetle_head", 0.5f, 0.5f);
            Trigger(head, 0.5f, 0.5f);
            // The head lasts 2 seconds: its stuck state calls delteMe at 2.
            Animator(head, new AnimationTable().State("stuck", 2).Event("stuck", 2, "delteMe"));
            Add<DeleteAnimationObject>(head);
            Add<BeetHead>(head, h => h.explosion = explosion);

            GameObject attack = Obj("P_BeetleAttack");
            Sprite(attack, "beetle_attack", 1, 1);
            // The attack clip lasts 0.5 seconds, calling attack at 0.3 and delteMe at 0.5, so the
            // attack call comes before the removal.
            Animator(attack, new AnimationTable()
                .State("attack", 0.5f)
                .Event("attack", 0.3f, "attack")
                .Event("attack", 0.5f, "delteMe"));
            Add<DeleteAnimationObject>(attack);
            Add<BeetleAttack>(attack, a =>
            {
                a.current = negative ? BeetleAttack.State.negbeetle : BeetleAttack.State.beetle;
                a.deathAnimation = Effect("P_BeetleAttackDeath", 0.5f);
                a.beetleHead = head;
            });

            // The shard gets a sprite and BeetleDeathPhysics but no trigger or animator.
            GameObject shard = Obj("P_BeetleDeath");
            Sprite(shard, "beetle_death", 0.6f, 0.6f);
            Add<BeetleDeathPhysics>(shard, d =>
            {
                d.explosion = explosion;
                d.speed = 3;
            });

            GameObject current = Obj("P_ChargeCurrent");
            Sprite(current, "charge_current", 0.4f, 0.4f);
            Animator(current);

            GameObject g = Obj(name);
            Sprite(g, negative ? "negbeetle" : "beetle", 1.2f, 1);
            Trigger(g, 1.2f, 1);
            // The layer is named Base, so the Animator reports states with that prefix, as in
            // Base.walk. The death parameter enters dying, which after 0.4 seconds goes on to the
            // death state and holds there; charging enters charge, which after 0.6 seconds goes on
            // to delete and holds.
            Animator(g, new AnimationTable { layer = "Base" }
                .State("walk", 1, "walk")
                .State("dying", 0.4f, "death")
                .State("death", 1)
                .State("charge", 0.6f, "delete")
                .State("delete", 1)
                .On("death", "dying")
                .On("charging", "charge"));
            Add<BeetleMove>(g, m =>
            {
                m.incomingSpeed = 1.5f;
                m.attackSpeed = 0.8f;
                m.xWaitingPosMin = 3;
                m.xWaitingPosMax = 6;
                m.waitingTime = 2;
                m.moveForward = true;
            });
            // Charge starts at 1 against the ant's 3, and the beetle has one beamedTresholdTime
            // value where the ant has an array of two.
            Add<BeetleAttributes>(g, a =>
            {
                a.enemyType = type;
                a.isNegBeetle = negative;
                a.charge = 1;
                a.divZero = 0;
                a.beamedTresholdTime = 0.5f;
                a.chargeCurrent = current;
                a.chargeBall = chargeBall;
                a.plusone = plusOne;
                a.minusone = minusOne;
                a.multitwo = multiTwo;
                a.divtwo = divTwo;
                a.overcharge = overcharge;
                a.undercharge = undercharge;
                a.beetle_death = shard;
                a.overchargeRing = Effect("P_OverchargeRing", 0.5f);
                // The head, attack, shard and current objects are separate root objects reached
                // only through these fields; unlike ants, beetles get no AttackWall, FinalMove or
                // exploder.
                a.attackAnimation = attack;
            });
            Add<EnemyManager>(g, m => m.enemyType = type);
            Add<ChainTarget>(g);
            return g;
        }

        /// <summary>The level's name, the unlock hints, and MAP, NEXT and RETRY.</summary>
        private static GameObject MakeVictoryScreen()
        {
            GameObject g = Obj("P_VictoryScreen");
            Add<GameStateChanged>(g);
            GameObject lvlName = Obj("LvlName", g, 0, 2.5f);
            GameObject unlockedNext = Obj("UnlockedNext", g, 3, 1);
            GameObject unlockedMap = Obj("UnlockedMap", g, -3, 1);
            // The map button uses MAPVICTORY here, where the lost screen uses MAP.
            LevelScene.MenuButton(g, "MapBtn", -3, -2, GameStateButton.Action.MAPVICTORY, 0.21f);
            // Only the NEXT button is kept, so VictoryScreen can reach its object through next.
            GameStateButton next = LevelScene.MenuButton(g, "NextBtn", 3, -2, GameStateButton.Action.NEXT, 0.22f);
            LevelScene.MenuButton(g, "RetryBtn", 0, -2, GameStateButton.Action.RETRY, 0.23f);
            Add<VictoryScreen>(g, v =>
            {
                v.lvlName = Add<SpriteRenderer>(lvlName);
                v.next = next.gameObject;
                v.unlockedNext = Add<SpriteRenderer>(unlockedNext);
                v.unlockedMap = Add<SpriteRenderer>(unlockedMap);
                // Three 2 by 1 hint sprites, in the order next, challenge, area.
                v.unlockStates = new[] { Art("next_unlocked", 2, 1), Art("challenge_unlocked", 2, 1), Art("area_unlocked", 2, 1) };
            });
            return g;
        }

        private static GameObject MakeLostScreen()
        {
            GameObject g = Obj("P_LostScreen");
            Add<GameStateChanged>(g);
            LevelScene.MenuButton(g, "RetryBtn", -2, -2, GameStateButton.Action.RETRY, 0.31f);
            LevelScene.MenuButton(g, "MapBtn", 2, -2, GameStateButton.Action.MAP, 0.32f);
            return g;
        }

        /// <summary>The grub satellite that orbits its carrier.</summary>
        private static GameObject MakeGrub()
        {
            GameObject g = Obj("P_Grub");
            Sprite(g, "grub", 0.5f, 0.5f);
            Trigger(g, 0.5f, 0.5f);
            Animator(g);
            // Add returns the configured GrubMove, so GrubAttributes holds that same component.
            GrubMove move = Add<GrubMove>(g, m =>
            {
                // normal uses the same grub art and size as the sprite above.
                m.normal = Art("grub", 0.5f, 0.5f);
                m.open = Art("grub_open", 0.5f, 0.5f);
                m.defaultTimeExpand = 1;
            });
            Add<GrubAttributes>(g, a => a.grubMove = move);
            return g;
        }
    }
}
