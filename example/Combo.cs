using UnityEngine;
using weapons;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The combo parts of a level: combo counter, helper drones, mortar and chain. A and D together
    /// send the drone signal along the train's line; a helper it reaches fires a mortar shell or a
    /// chain. Five kills fill the counter and bring a helper drone of the fifth kill's colour.
    /// </summary>
    public static class Combo
    {
        /// <summary>
        /// The drone that comes down the chute, set to bring a mortar helper; the combo counter
        /// sets its kind on each copy. ChainDrone is already set to bring a chain helper, for
        /// spawners that take the kind from the prefab (HelperTutorial.helperPrefs = Drone, ChainDrone).
        /// </summary>
        public static GameObject Drone, ChainDrone;
        /// <summary>The helpers a drone brings; they wait for the signal.</summary>
        public static GameObject MortarHelper, ChainHelper;
        public static GameObject Signal, Shell;
        private static GameObject ChainSegment;

        /// <summary>Builds the combo prefabs once at start.</summary>
        public static void BuildPrefabs()
        {
            Signal = MakeSignal();
            Shell = MakeShell();
            ChainSegment = Obj("P_ChainSegment", active: false);
            Sprite(ChainSegment, "chain_segment", 0.5f, 0.2f).enabled = false;
            MortarHelper = MakeHelper<HelperMortarFire>("P_HelperMortar", "helper_red");
            ChainHelper = MakeHelper<HelperChainFire>("P_HelperChain", "helper_blue");
            Drone = MakeDrone("P_Drone", DroneGrabber.HelperType.MORTAR);
            ChainDrone = MakeDrone("P_DroneChain", DroneGrabber.HelperType.CHAIN);
        }

        /// <summary>Adds the combo parts to a level scene under root; train is the Player, emitter its muzzle.</summary>
        public static void Build(GameObject root, GameObject train, Transform emitter)
        {
            Player(train);
            Laser(root, emitter);
            Counter(root);
            Chute(root);
            Mortar(root);
            Chain(root, train);
        }

        /// <summary>The boop the train shows when it sends the signal.</summary>
        internal static Player Player(GameObject train)
        {
            return Add<Player>(train, p => p.boop = Boop(train, "train_boop"));
        }

        /// <summary>Sends the drone signal from the train's emitter on every combo.</summary>
        internal static LaserPointer Laser(GameObject root, Transform emitter)
        {
            return Add<LaserPointer>(Obj("LaserPointer", root), l =>
            {
                l.singalProjectile = Signal;
                l.player = emitter;
            });
        }

        /// <summary>
        /// The five combo lights at the bottom and the button that shows the count, the helper and
        /// the hint in red or blue.
        /// </summary>
        internal static ComboCounter Counter(GameObject root)
        {
            AnimationTable lights = new AnimationTable()
                .State("off", 0)
                .State("on", 0)
                .State("blink", 0.5f, "off")
                .On("On", "on")
                .On("Off", "off")
                .On("Blink", "blink");
            GameObject counter = Obj("ComboCounter", root, 0, -4);
            ComboSprite[] sprites = new ComboSprite[5];
            for (int i = 0; i < sprites.Length; i++)
            {
                GameObject light = Obj("ComboSprite" + i, counter, -1.6f + 0.8f * i, 0);
                Sprite(light, "combo_light", 0.6f, 0.3f);
                Animator(light, lights);
                GameObject glow = Obj("Glow", light);
                Sprite(glow, "combo_glow", 0.7f, 0.4f);
                Animator pair = Animator(glow, lights);
                sprites[i] = Add<ComboSprite>(light, s => s.pair = pair);
            }

            GameObject button = Obj("ComboButton", root, 0, -3.3f);
            GameObject[] backGround = { Obj("BackRed", button), Obj("BackBlue", button, active: false) };
            Sprite(backGround[0], "combo_back_red", 1, 0.6f);
            Sprite(backGround[1], "combo_back_blue", 1, 0.6f);
            GameObject[] lines = { Obj("LinesRed", button), Obj("LinesBlue", button, active: false) };
            Sprite(lines[0], "combo_lines_red", 4, 0.1f);
            Sprite(lines[1], "combo_lines_blue", 4, 0.1f);
            GameObject number = Obj("ComboNumber", button);
            Sprite(number, "combo_0_red", 0.4f, 0.4f);
            Animator(number, new AnimationTable()
                .State("idle", 0)
                .State("blink", 0.5f, "idle")
                .On("Blink", "blink"));
            ComboButton comboButton = Add<ComboButton>(button, b =>
            {
                b.pairs = new ComboButton.Pair[5];
                for (int i = 0; i < b.pairs.Length; i++)
                {
                    b.pairs[i] = new ComboButton.Pair { red = Art("combo_" + i + "_red", 0.4f, 0.4f), blue = Art("combo_" + i + "_blue", 0.4f, 0.4f) };
                }
                b.helper = new ComboButton.Pair { red = Art("combo_helper_red", 0.4f, 0.4f), blue = Art("combo_helper_blue", 0.4f, 0.4f) };
                b.hint = Art("combo_hint", 0.4f, 0.4f);
                b.number = number;
                b.backGround = backGround;
                b.lines = lines;
            });

            return Add<ComboCounter>(counter, c =>
            {
                c.comboSprites = sprites;
                c.comboButton = comboButton;
                c.helper = Drone;
                c.firstHelper = true;
                c.resetComboTime = 5.5f;
                c.reAnimateTime = 1;
                c.soundTimerStart = 0.05f;
                c.soundTimerDelta = 0.1f;
            });
        }

        /// <summary>The chute at the top left where the helper drones come in.</summary>
        internal static ChuteHandler Chute(GameObject root)
        {
            GameObject chute = Obj("Chute", root, -7, 3.5f);
            Sprite(chute, "chute", 1, 1);
            Animator(chute, new AnimationTable()
                .State("closed", 0)
                .State("open", 0)
                .On("open", "open")
                .On("close", "closed"));
            return Add<ChuteHandler>(chute, c => c.openTime = 2);
        }

        /// <summary>Drops a mortar shell where a mortar helper fires.</summary>
        internal static IonMortar Mortar(GameObject root)
        {
            return Add<IonMortar>(Obj("IonMortar", root), m => m.ionPreflab = Shell);
        }

        /// <summary>
        /// The chain and its five hop drawers; it finds its targets in the train's TargetContainer.
        /// </summary>
        internal static IonChain Chain(GameObject root, GameObject train)
        {
            GameObject chain = Obj("IonChain", root);
            GameObject chargeCircle = Obj("ChainCharge", chain, active: false);
            Sprite(chargeCircle, "chain_charge", 0.6f, 0.6f);
            ChainHandler[] handlers = new ChainHandler[5];
            for (int i = 0; i < handlers.Length; i++)
            {
                GameObject g = Obj("ChainHandler" + (i + 1), chain);
                GameObject impact = Obj("ChainImpact", g, active: false);
                Sprite(impact, "chain_impact", 0.8f, 0.8f);
                bool first = i == 0;
                handlers[i] = Add<ChainHandler>(g, h =>
                {
                    h.segment = ChainSegment;
                    h.segmentCount = 40;
                    h.impact = impact;
                    h.smallLighting = Lightning(g, "small", 0.75f);
                    h.medLighting = Lightning(g, "med", 1.75f);
                    h.bigLighting = Lightning(g, "big", 2.75f);
                    h.activeTime = 2;
                    h.delta = 0.5f;
                    h.firstChain = first;
                });
            }
            return Add<IonChain>(chain, c =>
            {
                c.targetContainer = train.GetComponent<TargetContainer>();
                c.firstRange = 20;
                c.secondRange = 4;
                c.thirdRange = 4;
                c.fourthRange = 4;
                c.chargeCircle = chargeCircle;
                c.ignitionTime = 0;
                c.ChainHandler1 = handlers[0];
                c.ChainHandler2 = handlers[1];
                c.ChainHandler3 = handlers[2];
                c.ChainHandler4 = handlers[3];
                c.ChainHandler5 = handlers[4];
            });
        }

        /// <summary>Six slots; the first holds the template, ChainHandler fills the rest.</summary>
        private static GameObject[] Lightning(GameObject parent, string size, float length)
        {
            GameObject template = Obj("Lightning_" + size, parent, active: false);
            Sprite(template, "lightning_" + size, 0.3f, length);
            return new GameObject[] { template, null, null, null, null, null };
        }

        /// <summary>A flash that plays once and turns itself off.</summary>
        private static GameObject Boop(GameObject parent, string name)
        {
            GameObject boop = Obj("Boop", parent, active: false);
            Sprite(boop, name, 0.8f, 0.8f);
            Animator(boop, new AnimationTable().State("boop", 0.3f).Event("boop", 0.3f, "turnMeOff"));
            Add<turnOffObject>(boop);
            return boop;
        }

        private static GameObject MakeSignal()
        {
            GameObject g = Obj("P_Signal", tag: "drone_sig");
            Sprite(g, "drone_signal", 0.6f, 0.3f);
            Trigger(g, 0.6f, 0.3f);
            Animator(g, new AnimationTable()
                .State("fly", 0.5f, "fly")
                .State("impact", 0.3f, "fly")
                .On("impact", "impact"));
            Add<DroneSignal>(g, s => s.speed = 8);
            return g;
        }

        /// <summary>The mortar shell: only its tag and collider act, on the enemies' side.</summary>
        private static GameObject MakeShell()
        {
            GameObject g = Obj("P_Shell", tag: "multiIon");
            Sprite(g, "mortar_shell", 2, 2);
            Trigger(g, 2, 2);
            Add<IonChainAttributes>(g, a => a.lifeTime = 0.5f);
            return g;
        }

        /// <summary>
        /// A helper: it fades in, then flies its wave until the signal reaches it, and fires.
        /// </summary>
        private static GameObject MakeHelper<T>(string name, string art) where T : HelperFire
        {
            GameObject g = Obj(name);
            Sprite(g, art, 1, 1, 0);
            Trigger(g, 1, 1);
            Add<HelperSpawn>(g, s =>
            {
                s.spawnTime = 0.5f;
                s.additavie = new Material("additive");
            });
            Add<HelperMove>(g, m =>
            {
                m.turnLeft = new Vector3(-5, 2, 0);
                m.turnRight = new Vector3(7, 0, 0);
                m.baseSpeed = 1;
                m.enabled = false;
            });
            Add<AlphaBlend>(g, a => a.speed = 2);
            GameObject boop = Boop(g, art + "_boop");
            Add<T>(g, f =>
            {
                f.explosion = Prefabs.Effect("P_HelperExplosion", 0.5f);
                f.boop = boop;
                f.attackTime = 0.2f;
                f.explodeDelay = 0.2f;
                f.destroyAfter = 0.2f;
                f.bobTimer = 0.1f;
            });
            GameObject first = Obj("First", g, 0, 0.8f);
            Sprite(first, "first_helper_hint", 0.8f, 0.4f);
            Animator(first, new AnimationTable()
                .State("none", 0)
                .State("first", 3)
                .Event("first", 3, "delteMe")
                .On("first", "first"));
            Add<FirstHelper>(first);
            return g;
        }

        /// <summary>
        /// The drone that comes down the chute: the sleeping child of its kind wakes, and its
        /// arrival clip ends in finished, which brings the helper.
        /// </summary>
        private static GameObject MakeDrone(string name, DroneGrabber.HelperType type)
        {
            GameObject g = Obj(name, null, -7, 3);
            DroneGrabber grabber = Add<DroneGrabber>(g, d =>
            {
                d.type = type;
                d.spawnMortar = MortarHelper;
                d.spawnChain = ChainHelper;
            });
            grabber.sleepingMortar = Sleeping(g, "SleepingMortar", "drone_red", grabber);
            grabber.sleepingChain = Sleeping(g, "SleepingChain", "drone_blue", grabber);
            return g;
        }

        private static GameObject Sleeping(GameObject drone, string name, string art, DroneGrabber grabber)
        {
            GameObject g = Obj(name, drone, active: false);
            Sprite(g, art, 1, 1);
            Animator(g, new AnimationTable().State("arrive", 1).Event("arrive", 1, "finished"));
            Add<SpawnHelperCallBack>(g, s => s.droneGrabber = grabber);
            return g;
        }
    }
}
