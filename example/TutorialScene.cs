using enemy;
using tutorial;
using tutorial.pager;
using UnityEngine;
using weapons;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The tutorial scenes tut_01 … tut_04. Each opens with the yes/no gate; its answer starts the
    /// scene's first step, shows the play area with the pager and the rails, and the steps enable
    /// each other from there:
    /// tut_01: the wave of red ants; the first ant brings the red button in (HandleLvl1).
    /// tut_02: both buttons rise with the answer and the wave of blue ants starts; the beam over a
    /// red ant shows the "no" sign (BlueAlarm).
    /// tut_03: the buttons come in, then helper drones; the first kill of the sleeping ant starts
    /// the wave (HandleLvl3, HelperTutorial).
    /// tut_04: the tap button starts the combo lesson: the combo base rises, then the red button;
    /// five kills bring a helper and then the wave and the blue button (ActivateComboButton,
    /// HandleLvl4).
    /// </summary>
    public static class TutorialScene
    {
        /// <summary>The tutorial ants PlayWave spawns, red and blue.</summary>
        public static GameObject RedAnt, BlueAnt;
        private static GameObject Letter, Gap;

        /// <summary>The gate's yes and no buttons, and tut_04's tap button.</summary>
        public static readonly Vector2 Yes = new Vector2(-2, -1.5f);
        public static readonly Vector2 No = new Vector2(2, -1.5f);
        public static readonly Vector2 Tap = new Vector2(-3, 0);

        /// <summary>The pager's glyphs in PagerParser's order: A–Z, ", !, %, 0–9; and its four symbols.</summary>
        private const string Glyphs = "ABCDEFGHIJKLMNOPQRSTUVWXYZ\"!%0123456789";
        private const string Symbols = "+-*/";

        /// <summary>What the pager says in each tutorial, one message every four seconds from the answer on.</summary>
        private static readonly string[][] Pages =
        {
            new[] { Messages.tilt_device_plus, Messages.charge_red, Messages.fire_h, Messages.colling_h, Messages.collect },
            new[] { Messages.tilt_device_minus, Messages.uncharge_blue, Messages.fire_b, Messages.red_undercharged, Messages.swap_to_plus },
            new[] { Messages.collect, Messages.multiply_both, Messages.multiply_both_trigger, Messages.divide, Messages.linked },
            new[] { Messages.press, Messages.collect_h, Messages.linked_h, Messages.multi, Messages.div_all },
        };

        /// <summary>Builds the tutorial prefabs once at start.</summary>
        public static void BuildPrefabs()
        {
            RedAnt = Prefabs.MakeAnt<TAntAttributes>("P_TAnt", EnemyType.ANT, false);
            BlueAnt = Prefabs.MakeAnt<TAntAttributes>("P_NegTAnt", EnemyType.ANTNEG, true);
            Letter = Obj("P_Letter");
            Sprite(Letter, "pager_letter", 0.6f, 0.6f);
            Gap = Obj("P_Gap");
            Sprite(Gap, "pager_gap", 0.1f, 0.6f);
        }

        /// <summary>Builds tutorial number (1 to 4).</summary>
        public static void Build(int number)
        {
            GameObject root = Obj("TutorialRoot");
            Add<tutorial.TutorialSceneHandler>(root, h =>
            {
                h.transitionTime = 1;
                h.nextLVL = number < 4 ? "tut_0" + (number + 1) : "title";
            });
            Add<ParentOfScene>(root);

            // The gate and the tap button come before the input, so they are torn down while it is still there.
            TiltManager gate = Gate(root);
            ActivateComboButton tap = number == 4 ? TapButton(root) : null;
            GameObject area = Obj("AreaBg", root, active: false);
            Sprite(area, "area_bg", 16, 9);
            Pager(area, Pages[number - 1]);
            Rails(area);
            GameObject clock = Obj("Clock", root, -6, 4, active: false);
            Sprite(clock, "clock", 0.8f, 0.8f);
            gate.areaBg = area;
            gate.clock = clock;

            Transform emitter;
            GameObject train = LevelScene.Train(root, false, out emitter);
            Add<MobileDeviceInput>(Obj("Input", root), i => i.player = train);
            LevelScene.Weapons(root, train, emitter);
            WeaponButtonHandler buttons = train.GetComponent<WeaponButtonHandler>();
            LevelScene.Wall(root);
            Add<LevelManager>(Obj("LevelManager", root));
            HudNumber hud = LevelScene.Hud(root);
            LevelScene.Tracker(root);
            LevelScene.Pause(root);
            PlayWave wave = Add<PlayWave>(Obj("Spawner", root), p =>
            {
                p.bindata = Resources.Load<TextAsset>("MA_LEVEL/tut_0" + number);
                p.assets = new[] { RedAnt, BlueAnt };
                p.hudNumber = hud;
                p.tutorialLVL = true;
                p.enabled = false;
            });

            GameObject step = Obj("Step", root);
            if (number == 1)
            {
                MoveIn red = ButtonBelow(buttons.cannon, MoveIn.Direction.UP, false);
                // tut_01 teaches the cannon only: the beam button stays below the screen.
                buttons.beam.transform.position = new Vector3(-7, -6, 0);
                Add<HandleLvl1>(step, h => h.redButton = red);
                gate.play = wave;
            }
            else if (number == 2)
            {
                gate.moveUpObjects.Add(ButtonBelow(buttons.cannon, MoveIn.Direction.STAY, true));
                gate.moveUpObjects.Add(ButtonBelow(buttons.beam, MoveIn.Direction.STAY, true));
                GameObject no = Obj("SigNoo", root, -7, -2.3f, active: false);
                Sprite(no, "sig_noo", 0.8f, 0.8f);
                BeamHandler beam = train.GetComponentInChildren<IonBeam>().beamHandler;
                Add<BlueAlarm>(beam.gameObject, a => a.sig_noo = no);
                gate.play = wave;
            }
            else if (number == 3)
            {
                MoveIn red = ButtonBelow(buttons.cannon, MoveIn.Direction.STAY, true);
                MoveIn blue = ButtonBelow(buttons.beam, MoveIn.Direction.STAY, true);
                Combo.Player(train);
                Combo.Chute(root);
                Combo.Mortar(root);
                Combo.Chain(root, train);
                Asleep(root, 2, 0);
                HelperTutorial helpers = Add<HelperTutorial>(Obj("HelperTutorial", root), h =>
                {
                    h.helperPrefs = new[] { Combo.Drone, Combo.ChainDrone };
                    h.player = emitter;
                    h.singalProjectile = Combo.Signal;
                    h.playWave = wave;
                    h.spawnRed = 3;
                    h.enabled = false;
                });
                gate.play = Add<HandleLvl3>(step, h =>
                {
                    h.blueButton = blue;
                    h.redButton = red;
                    h.helperTutorial = helpers;
                    h.enabled = false;
                });
            }
            else
            {
                MoveIn red = ButtonBelow(buttons.cannon, MoveIn.Direction.STAY, true);
                MoveIn blue = ButtonBelow(buttons.beam, MoveIn.Direction.STAY, true);
                // The combo counter and its button wait below the screen on a base that rises as one.
                GameObject comboBase = Obj("ComboBase", root, 0, -2.5f);
                MoveIn baseIn = Add<MoveIn>(comboBase, m =>
                {
                    m.direction = MoveIn.Direction.UP;
                    m.finalPos = Vector3.zero;
                    m.posZero = new Vector3(0, -2.5f, 0);
                    m.speed = 4;
                    m.enabled = false;
                });
                Combo.Player(train);
                Combo.Laser(root, emitter);
                ComboCounter counter = Combo.Counter(comboBase);
                // The count does not drain while the learner takes the sleeping ants; HandleLvl4
                // sets 5.5 s once the helper has come.
                counter.resetComboTime = 1000;
                Combo.Chute(root);
                Combo.Mortar(root);
                Combo.Chain(root, train);
                GameObject comboNumber = counter.comboButton.number;
                comboNumber.GetComponent<Animator>().enabled = false;
                for (int i = 0; i < 5; i++) Asleep(root, 1 + i, 0);
                tap.startScene = Add<HandleLvl4>(step, h =>
                {
                    h.playWave = wave;
                    h.moveInComboBase = baseIn;
                    h.blueButton = blue;
                    h.redButton = red;
                    h.comboButton = comboNumber.GetComponent<SpriteRenderer>();
                    h.zeroSprite = counter.comboButton.pairs[0].red;
                    h.comboAnimator = comboNumber.GetComponent<Animator>();
                    h.comboCounter = counter;
                    h.enabled = false;
                });
                gate.play = tap;
            }
        }

        /// <summary>
        /// The yes/no gate over the scene: the question, the tilt picture, the two buttons and the
        /// free-will note that the no answer shows. It fades out once answered.
        /// </summary>
        private static TiltManager Gate(GameObject root)
        {
            GameObject gate = Obj("TiltGate", root);
            GameObject tilt = Obj("Tilt", gate, 0, 2);
            Sprite(tilt, "tilt_device", 2, 1.5f);
            GameObject txt = Obj("Txt", gate, 0, 0.5f);
            Sprite(txt, "tilt_question", 6, 1);
            GameObject freeWill = Obj("FreeWill", gate, 0, 0.5f, active: false);
            Sprite(freeWill, "free_will", 6, 1, 0);
            Add<FadeInUnScaled>(freeWill, f =>
            {
                f.fadeInTime = 1;
                f.transparency = 1;
            });
            AnimationTable pressed = new AnimationTable()
                .State("idle", 0)
                .State("pressed", 0.2f, "idle")
                .On("pressed", "pressed");
            GameObject yes = Obj("YesButton", gate, Yes.x, Yes.y);
            Sprite(yes, "yes", 2, 1);
            Animator(yes, pressed);
            Add<TiltYes>(yes);
            GameObject no = Obj("NoButton", gate, No.x, No.y);
            Sprite(no, "no", 2, 1);
            Animator(no, pressed);
            Add<TiltNo>(no);
            Add<RecursiveFade>(gate, f => f.fadeInTime = 1);
            return Add<TiltManager>(gate, m =>
            {
                m.freeWill = freeWill;
                m.buttonYes = yes;
                m.buttonNo = no;
                m.txt = txt;
                m.tilt = tilt;
            });
        }

        /// <summary>The tap button that starts tut_04's combo lesson; it takes input once enabled.</summary>
        private static ActivateComboButton TapButton(GameObject root)
        {
            GameObject tap = Obj("TapButton", root, Tap.x, Tap.y);
            SpriteRenderer r = Sprite(tap, "tap_normal", 1.5f, 1.5f);
            Animator(tap, new AnimationTable()
                .State("idle", 0)
                .State("active", 0.5f)
                .On("active", "active"));
            return Add<ActivateComboButton>(tap, b =>
            {
                b.spriteRenderer = r;
                b.normal = r.sprite;
                b.pressed = Art("tap_pressed", 1.5f, 1.5f);
                b.enabled = false;
            });
        }

        /// <summary>
        /// The pager at the top: its clip calls setMessage with each page in turn; the alarm lamp
        /// rings on each new message.
        /// </summary>
        private static void Pager(GameObject area, string[] pages)
        {
            GameObject pager = Obj("Pager", area, 2.5f, 3.6f);
            Sprite(pager, "pager_box", 6.4f, 0.8f);
            // The parser lays its eight cells out from -1.48; this centres them on the box.
            GameObject container = Obj("MsgContainer", pager, -1.15f, 0);
            GameObject alarm = Obj("Alarm", pager, -3.5f, 0);
            Sprite(alarm, "pager_alarm", 0.4f, 0.4f);
            Animator alarmAnimator = Animator(alarm, new AnimationTable()
                .State("off", 0)
                .State("ring", 0.5f, "off")
                .On("new_msg", "ring"));
            AnimationTable timeline = new AnimationTable().State("pages", 4 * pages.Length + 1);
            for (int i = 0; i < pages.Length; i++) timeline.Event("pages", 1 + 4 * i, "setMessage", pages[i]);
            Animator(pager, timeline);
            Add<PagerParser>(pager, p =>
            {
                p.msgContainer = container;
                p.defaultLetter = Letter;
                p.whitespace = Gap;
                p.blank = Art("pager_blank", 0.6f, 0.6f);
                p.green = Letters("green", Glyphs);
                p.red = Letters("red", Glyphs);
                p.blue = Letters("blue", Glyphs);
                p.symbols = Letters("symbol", Symbols);
                p.alarm = alarmAnimator;
            });
        }

        /// <summary>Sprites named colour_glyph, one per glyph.</summary>
        private static Sprite[] Letters(string colour, string glyphs)
        {
            Sprite[] sprites = new Sprite[glyphs.Length];
            for (int i = 0; i < glyphs.Length; i++) sprites[i] = Art(colour + "_" + glyphs[i], 0.6f, 0.6f);
            return sprites;
        }

        /// <summary>
        /// Two rails their clips move: a panel that slides in from the right and back out, and a
        /// marker that jumps through three stops and leaves.
        /// </summary>
        private static void Rails(GameObject area)
        {
            GameObject spez = Obj("RailSpez", area, 12, 2.7f);
            Sprite(spez, "rail_panel", 3, 1);
            Animator(spez, new AnimationTable()
                .State("slide", 10)
                .Event("slide", 1, "setDirection", (int)RailMoveSpez.Direction.FADEIN)
                .Event("slide", 9, "setDirection", (int)RailMoveSpez.Direction.FADEBACK));
            Add<RailMoveSpez>(spez, r => r.posTo = new Vector3(5, 2.7f, 0));

            GameObject jump = Obj("RailJump", area, 12, -2.6f);
            Sprite(jump, "rail_marker", 1, 0.5f);
            Animator(jump, new AnimationTable()
                .State("jump", 10)
                .Event("jump", 3, "setDirection", (int)RailMoveJump.Direction.JUMP)
                .Event("jump", 6, "setDirection", (int)RailMoveJump.Direction.JUMP)
                .Event("jump", 9, "setDirection", (int)RailMoveJump.Direction.JUMP));
            Add<RailMoveJump>(jump, r => r.posTos = new[] { new Vector3(4, -2.6f, 0), new Vector3(1, -2.6f, 0), new Vector3(12, -2.6f, 0) });
        }

        /// <summary>Puts a fire button below the screen with a MoveIn that brings it up to its place.</summary>
        private static MoveIn ButtonBelow(WeaponButton button, MoveIn.Direction direction, bool enabled)
        {
            Vector3 place = button.transform.position;
            Vector3 below = new Vector3(place.x, -6, 0);
            button.transform.position = below;
            return Add<MoveIn>(button.gameObject, m =>
            {
                m.direction = direction;
                m.finalPos = place;
                m.posZero = below;
                m.speed = 4;
                m.enabled = enabled;
            });
        }

        /// <summary>
        /// A red tutorial ant placed in the scene, asleep: it does not walk, it has a single charge,
        /// and as PlayWave never spawned it, it counts as neither colour.
        /// </summary>
        private static void Asleep(GameObject root, float x, float y)
        {
            GameObject ant = (GameObject)Object.Instantiate(RedAnt, new Vector3(x, y, -1), new Quaternion());
            ant.name = "SleepingAnt";
            ant.transform.SetParent(root.transform, true);
            ant.GetComponent<GAntMove>().enabled = false;
            ant.GetComponent<TAntAttributes>().charge = 1;
            ant.GetComponent<EnemyManager>().enemyType = EnemyType.INDETERMINATE;
        }
    }
}
