/*
 * Build assembles one level or challenge under LevelRoot. It adds the scene handler, music, train,
 * input, weapons, combo, wall, track, level manager, HUD, tracker and menus, and then a spawner
 * that differs for challenges. The internal helpers each return what later steps need (the train
 * and its emitter, the wall, the HUD, a button, the dim background), and Build passes these on.
 * The order matters because components are given references to objects made earlier.
 */
using System.Collections.Generic;
using UnityEngine;
using weapons;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The level scenes level_1 … level_4 and their challenges level_1_c … level_4_c. Levels play
    /// their level list through PlayWave; challenges play one module through PlayModule while the
    /// wall takes ChallengeHits. level_4 steers its train by the gyro; level_4_c adds the random
    /// EnemyCreator.
    /// </summary>
    public static class LevelScene
    {
        /// <summary>The module each challenge plays.</summary>
        private static readonly string[] ChallengeModules = { "mod_d", "mod_c", "mod_e", "mod_f" };

        public static void Build(int level, bool challenge)
        {
            GameObject root = Obj("LevelRoot");
            Add<application.SceneHandler>(root, h =>
            {
                h.transitionTime = 1;
                // Only levels 1 to 3 name a next level; for example, Build(2, false) gives
                // level_3, while every challenge and level 4 get an empty string.
                h.nextLVL = challenge || level == 4 ? "" : "level_" + (level + 1);
            });
            Add<ParentOfScene>(root);
            Music.Starter(root, "level");

            Transform emitter;
            // The gyro controls are used only for level 4 without its challenge; every other scene
            // gets AccelerometerControls.
            GameObject train = Train(root, level == 4 && !challenge, out emitter);
            Add<MobileDeviceInput>(Obj("Input", root), i => i.player = train);
            Weapons(root, train, emitter);
            Combo.Build(root, train, emitter);
            GameObject wall = Wall(root);
            // The track trigger is 0.5 × 6 at x = -5.5, the same world x as the train's emitter.
            GameObject track = Obj("Track", root, -5.5f, 0, "track");
            Trigger(track, 0.5f, 6);
            Add<LevelManager>(Obj("LevelManager", root));
            // The HUD is built before the spawner because both PlayModule and PlayWave are given
            // it.
            HudNumber hud = Hud(root);
            Tracker(root);
            Menus(root, level, challenge);

            GameObject spawner = Obj("Spawner", root);
            if (challenge)
            {
                Add<PlayModule>(spawner, p =>
                {
                    // The module is chosen by level - 1, so level 2's challenge loads mod_c.
                    p.bindata = Resources.Load<TextAsset>("MA_LEVEL/MA_MODULES/" + ChallengeModules[level - 1]);
                    p.assets = Prefabs.Enemies();
                    p.hudNumber = hud;
                });
                Add<ChallengeHits>(wall, c =>
                {
                    // Only challenges add ChallengeHits to the wall built earlier.
                    c.fireHits = 2;
                    c.hitTimer = 1;
                });
                if (level == 4)
                {
                    Add<EnemyCreator>(spawner, e =>
                    {
                        e.ant = Prefabs.Ant;
                        e.ant_neg = Prefabs.NegAnt;
                        e.beetle = Prefabs.Beetle;
                        e.beetle_neg = Prefabs.NegBeetle;
                        e.larve = Prefabs.Grub;
                    });
                }
            }
            else
            {
                Add<PlayWave>(spawner, p =>
                {
                    // A plain level reads its data from MA_LEVEL/level_N, where N is the level
                    // number.
                    p.bindata = Resources.Load<TextAsset>("MA_LEVEL/level_" + level);
                    p.assets = Prefabs.Enemies();
                    p.hudNumber = hud;
                });
            }
        }

        /// <summary>The train on its rail at x = -6.5, between the lanes y = 2 and y = -2.</summary>
        internal static GameObject Train(GameObject root, bool gyro, out Transform emitter)
        {
            // The train is tagged Player, and its trigger collider keeps the default size.
            GameObject train = Obj("Train", root, -6.5f, 0, "Player");
            Sprite(train, "train", 1, 1);
            Add<BoxCollider2D>(train, c => c.isTrigger = true);
            Add<TargetContainer>(train);
            GameObject body = Obj("Body", train);
            Sprite(body, "train_body", 1, 1);
            Animator bodyAnimator = Animator(body);
            GameObject sparkle = Obj("Sparkle", train, -0.5f, 0);
            Sprite(sparkle, "sparkle", 0.3f, 0.3f);
            // The emitter sits one unit ahead of the train, so it is at world x = -6.5 + 1 = -5.5.
            emitter = Obj("Emitter", train, 1, 0, "emitter").transform;
            if (gyro)
            {
                // Three tagged markers at the rail's top, centre and bottom, parented to the root
                // so that they stay fixed while the train moves.
                Obj("PosTop", root, -6.5f, 2, "pos_top");
                Obj("PosCenter", root, -6.5f, 0, "pos_center");
                Obj("PosBottom", root, -6.5f, -2, "pos_bottom");
                Add<GyroBehaviour>(train);
            }
            else
            {
                Add<AccelerometerControls>(train, a =>
                {
                    // The rail ends are given in world coordinates and match the markers used in
                    // the gyro case.
                    a.top = new Vector3(-6.5f, 2, 0);
                    a.bottom = new Vector3(-6.5f, -2, 0);
                    a.body = bodyAnimator;
                    a.sparkle = sparkle;
                    a.realTrain = true;
                });
            }
            return train;
        }

        /// <summary>The two fire buttons, the cannon and beam under the train, and the beam itself.</summary>
        internal static void Weapons(GameObject root, GameObject train, Transform emitter)
        {
            // Cannon on the right and beam on the left, both at y = -3.5, as set in Button.
            WeaponButton cannonButton = Button(root, "CannonButton", 7);
            WeaponButton beamButton = Button(root, "BeamButton", -7);

            GameObject spreadHud = Obj("SpreadHUD", root, 5.5f, -3.5f);
            Sprite(spreadHud, "spread_hud", 0.2f, 1);
            GameObject cannon = Obj("Cannon", train);
            // The muzzle flash starts inactive, 1.2 units ahead of the cannon.
            GameObject mgFire = Obj("MgFire", cannon, 1.2f, 0, active: false);
            Sprite(mgFire, "mg_fire", 0.4f, 0.4f);
            Animator(cannon);
            Add<IonCannon>(cannon, c =>
            {
                c.ionPreflab = Prefabs.Ion;
                c.bullet = Prefabs.Casing;
                c.mgFire = mgFire;
                c.spreadHUD = spreadHud;
                c.emitterT = emitter;
                c.shootingFrequency = 0.2f;
                c.stableShootingTime = 1;
                c.spreadSpeed = 3;
                c.spreadAmplitude = 1;
            });

            // The beam handler hangs off the root rather than the train and is tagged minusIon.
            // Its 1 × 0.4 trigger starts disabled, and its start, end and missed parts start
            // inactive.
            GameObject beamHandler = Obj("BeamHandler", root, 0, 0, "minusIon");
            Add<BoxCollider2D>(beamHandler, c =>
            {
                c.size = new Vector2(1, 0.4f);
                c.isTrigger = true;
                c.enabled = false;
            });
            GameObject start = Obj("BeamStart", beamHandler, active: false);
            Sprite(start, "beam_start", 0.5f, 0.5f);
            Animator(start);
            GameObject end = Obj("BeamEnd", beamHandler, active: false);
            Sprite(end, "beam_end", 0.5f, 0.5f);
            Animator(end);
            GameObject missed = Obj("BeamMissed", beamHandler, active: false);
            Sprite(missed, "beam_missed", 0.5f, 0.5f);
            Add<BeamMissed>(missed, m => m.yReference = emitter);
            // The handler is kept so that IonBeam below can be given it.
            BeamHandler handler = Add<BeamHandler>(beamHandler, b =>
            {
                b.emitter = emitter;
                b.start = start;
                b.end = end;
                b.core = Prefabs.BeamCore;
                b.missed = missed;
                b.scaledDelta = 1;
                b.posOriginOffset = new Vector3(0.5f, 0, 0);
            });

            GameObject chargeHud = Obj("ChargeHUD", root, -5.5f, -3.5f);
            Sprite(chargeHud, "charge_hud", 0.2f, 1);
            GameObject beam = Obj("Beam", train);
            GameObject chargeCircle = Obj("ChargeCircle", beam, 1, 0, active: false);
            Sprite(chargeCircle, "charge_circle", 0.6f, 0.6f);
            Animator(beam);
            Add<IonBeam>(beam, b =>
            {
                b.beamHandler = handler;
                b.chargeCircle = chargeCircle;
                b.chargeHUD = chargeHud;
                b.defaultIT = 0.5f;
                b.resetHUDTime = 0.5f;
            });

            // The handler on the train gets both buttons; its zOrder is 1.1.
            Add<WeaponButtonHandler>(train, w =>
            {
                w.cannon = cannonButton;
                w.beam = beamButton;
                w.zOrder = 1.1f;
                w.hysterese = 0.2f;
            });
        }

        internal static WeaponButton Button(GameObject root, string name, float x)
        {
            GameObject g = Obj(name, root, x, -3.5f);
            Sprite(g, name, 1.5f, 1.5f);
            // Two state sprites, _normal at index 0 and _pressed at index 1, each the same size as
            // the button.
            return Add<WeaponButton>(g, b => b.states = new[] { Art(name + "_normal", 1.5f, 1.5f), Art(name + "_pressed", 1.5f, 1.5f) });
        }

        /// <summary>The wall the ants attack; it holds the lives.</summary>
        internal static GameObject Wall(GameObject root)
        {
            // The wall stands at x = -7.5, one unit behind the train's rail.
            GameObject wall = Obj("Wall", root, -7.5f, 0, "wall");
            Sprite(wall, "wall", 0.5f, 6);
            GameObject report = Obj("Report", wall, 0, 2);
            Sprite(report, "report", 2, 1);
            GameObject explosion = Obj("WallExplosion", wall, active: false);
            Sprite(explosion, "wall_explosion", 1, 1);
            // At local x = 7.5 the full-screen effect lands at world x = 0, centred on the view.
            GameObject screen = Obj("ScreenVFX", wall, 7.5f, 0, active: false);
            Sprite(screen, "screen_vfx", 16, 9);
            Animator(wall);
            Add<PlayerLife>(wall, l =>
            {
                l.life = 3;
                l.report = report.GetComponent<SpriteRenderer>();
                // Four sprites, report_0 to report_3, while life starts at 3.
                l.reportSprites = Arts("report", 4, 2, 1);
                l.explosion = explosion;
                l.screenVFX = screen;
            });
            // STAY, with the final and zero positions both at the wall's own spot.
            Add<MoveIn>(wall, m =>
            {
                m.direction = MoveIn.Direction.STAY;
                m.finalPos = new Vector3(-7.5f, 0, 0);
                m.posZero = new Vector3(-7.5f, 0, 0);
                m.speed = 4;
            });
            return wall;
        }

        /// <summary>
        /// The pause button and menu, the dim background they share with the end screens, and the
        /// timer that brings the victory or lost screen. Every touch receiver has its own zOrder.
        /// </summary>
        internal static void Menus(GameObject root, int level, bool challenge)
        {
            // Pause returns the dim background, and StopTimer shares it.
            GameObject background = Pause(root);
            Add<StopTimer>(Obj("StopTimer", root), t =>
            {
                t.tranTime = 1;
                // The victory label is a sprite named challenge_N or level_N, for example level_2
                // for Build(2, false).
                t.victoryScreenName = Art((challenge ? "challenge_" : "level_") + level, 4, 1);
                t.victoryScreen = Prefabs.VictoryScreen;
                t.lostScreen = Prefabs.LostScreen;
                t.background = background;
                t.lastInArea = level == 4;
            });
            // LastLVLOfArea0 is added only to level 4 without its challenge.
            if (level == 4 && !challenge) Add<LastLVLOfArea0>(Obj("LastLevel", root));
        }

        /// <summary>The pause button and menu, and the dim background they share with the end screens.</summary>
        internal static GameObject Pause(GameObject root)
        {
            GameObject pause = Obj("PauseBtn", root, 7.3f, 4);
            Sprite(pause, "pause", 0.8f, 0.8f);
            // The zOrders here: pause button 0.9, menu buttons 0.11 to 0.13, background 1, and the
            // weapon handler 1.1.
            Add<PauseButton>(pause, p => p.zOrder = 0.9f);

            // The dim background starts inactive and at alpha 0.
            GameObject background = Obj("Background", root, active: false);
            Sprite(background, "dim", 16, 9, 0);
            Add<SimpleFade>(background, f => f.speed = 2);
            Add<BackGroundTouch>(background, b => b.zOrder = 1);

            // The pause menu starts inactive, with its three buttons stacked at y = 1, 0 and -1.
            GameObject menu = Obj("PauseMenu", root, active: false);
            Add<GameStateChanged>(menu);
            MenuButton(menu, "Resume", 0, 1, GameStateButton.Action.RESUME, 0.11f);
            MenuButton(menu, "Retry", 0, 0, GameStateButton.Action.RETRY, 0.12f);
            MenuButton(menu, "Map", 0, -1, GameStateButton.Action.MAP, 0.13f);
            Add<GameState>(Obj("GameState", root), g =>
            {
                g.pause = menu;
                g.backGround = background;
            });
            return background;
        }

        internal static GameStateButton MenuButton(GameObject parent, string name, float x, float y, GameStateButton.Action action, float zOrder)
        {
            GameObject g = Obj(name, parent, x, y);
            // The sprite name is the lower-cased button name, so Resume uses resume.
            Sprite(g, name.ToLowerInvariant(), 2, 0.8f);
            return Add<GameStateButton>(g, b =>
            {
                b.typeAction = action;
                b.zOrder = zOrder;
            });
        }

        /// <summary>The enemy counter: two digits, lowest first.</summary>
        internal static HudNumber Hud(GameObject root)
        {
            GameObject hud = Obj("HudNumber", root, 0, 4);
            // One shared set of sprites, digit_0 to digit_9, is used by both digits.
            Sprite[] numbers = Arts("digit", 10, 0.3f, 0.5f);
            List<HudDigit> digits = new List<HudDigit>();
            for (int i = 0; i < 2; i++)
            {
                // Digit 0 sits at x = 0.2 and digit 1 at x = -0.2, so the lowest digit is on the
                // right.
                GameObject d = Obj("HudDigit" + i, hud, 0.2f - 0.4f * i, 0);
                SpriteRenderer r = Sprite(d, "digit_0", 0.3f, 0.5f);
                digits.Add(Add<HudDigit>(d, h =>
                {
                    h.digits = numbers;
                    h.spriteRenderer = r;
                }));
            }
            return Add<HudNumber>(hud, h => h.digits = digits.ToArray());
        }

        /// <summary>The lane indicators at the right edge, lane 0 at the top.</summary>
        internal static void Tracker(GameObject root)
        {
            GameObject tracker = Obj("EnemyTracker", root);
            GameObject[] lanes = new GameObject[5];
            for (int i = 0; i < lanes.Length; i++)
            {
                // The five lanes are one unit apart at x = 7.6, from y = 2 for lane 0 down to y =
                // -2 for lane 4. Each gets a SpriteRenderer with no sprite set.
                GameObject lane = Obj("Lane" + i, tracker, 7.6f, 2 - i);
                SpriteRenderer r = Add<SpriteRenderer>(lane);
                Add<EnemyTrackerLane>(lane, l => l.spriteRenderer = r);
                lanes[i] = lane;
            }
            Add<EnemyTracker>(tracker, t =>
            {
                t.lanes = lanes;
                // Four indicator sprites, incoming_0 to incoming_3, each 0.4 units square.
                t.types = Arts("incoming", 4, 0.4f, 0.4f);
                t.showTime = 1;
            });
        }
    }
}
