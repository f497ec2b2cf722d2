using System.Collections.Generic;
using title;
using UnityEngine;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The title map: one area tile with its four level tiles (each with a challenge tile), the
    /// briefing that slides in from the right, the dark screen that takes the input while it is
    /// open, the engage button that rises from below, the mute/quit button and the two secret holds.
    /// The level tiles lie on the briefing panel, so a click on a locked one stays inside the panel
    /// and does nothing; a click beside the panel cancels.
    /// </summary>
    public static class TitleScene
    {
        /// <summary>Where the area tile sits on the map.</summary>
        public static readonly Vector2 Area = new Vector2(-4, -3);

        /// <summary>Level tile j sits at (1.5 + 1.7j, 0.5), its challenge tile 1.8 below it.</summary>
        public static Vector2 Level(int j)
        {
            return new Vector2(1.5f + 1.7f * j, 0.5f);
        }

        /// <summary>A point on the map beside the briefing panel.</summary>
        public static readonly Vector2 Outside = new Vector2(-4, 2);

        /// <summary>The briefing panel on screen: x 0.5..7.5, y -4.5..4.5; it waits off-screen right.</summary>
        public static readonly Vector3 BriefingIn = new Vector3(4, 0, 0);
        public static readonly Vector3 BriefingOut = new Vector3(12.5f, 0, 0);

        /// <summary>The engage button on screen, at the foot of the panel; it waits below the screen.</summary>
        public static readonly Vector3 EngageIn = new Vector3(4, -3.6f, 0);
        public static readonly Vector3 EngageOut = new Vector3(4, -6, 0);

        /// <summary>The mute/quit button (x -8..-6, y 3.5..4.5): mute is its left half, quit its right.</summary>
        public static readonly Vector3 Mute = new Vector3(-7.5f, 4, 0);
        public static readonly Vector3 Quit = new Vector3(-6.5f, 4, 0);

        public static readonly Vector2 Secret1 = new Vector2(7.5f, 4);
        public static readonly Vector2 Secret2 = new Vector2(7.5f, -4);

        public static void Build()
        {
            GameObject root = Obj("TitleRoot");
            TitleScreenHandler handler = Add<TitleScreenHandler>(root, h => h.transitionTime = 1);
            Add<ParentOfScene>(root);
            Music.Starter(root, "title");
            Music.Tester(root, -7.5f, -4f, "BGM", "level");

            GameObject input = Obj("Input", root);
            GameObject selector = Obj("Selector", root, active: false);
            Sprite(selector, "selector", 1.4f, 1.4f);

            GameObject map = Obj("MapRoot", root);
            Animator mapMove = Animator(map);
            GameObject areasNode = Obj("AreasNode", map);

            GameObject scores = Obj("Scores", root);
            ScoreLvLContainer scoreSprites = Add<ScoreLvLContainer>(scores, s =>
            {
                s.sprites = Arts("score", 4, 1, 0.4f);
                s.challenge = Arts("challenge_score", 4, 0.8f, 0.3f);
            });

            // The area tile and its locked twin; SelectAreas picks the one to show.
            GameObject area = Obj("Area0Tile", areasNode, Area.x, Area.y);
            Sprite(area, "area_0", 1.5f, 1.5f);
            Add<SimpleFade>(area, f => f.speed = 2);
            Animator(area);
            GameObject areaLocked = Obj("Area0Locked", areasNode, Area.x, Area.y, active: false);
            Sprite(areaLocked, "area_0_locked", 1.5f, 1.5f);
            Add<SimpleFade>(areaLocked, f => f.speed = 2);

            LVLPair[] levels = new LVLPair[4];
            LVLPair[] challenges = new LVLPair[4];
            SelectSubSubs[] challengeTiles = new SelectSubSubs[4];
            for (int j = 0; j < levels.Length; j++)
            {
                int index = j;
                Vector2 at = Level(j) - Area;
                // Level tiles are active at load so their Start reads the progress before
                // SelectAreas hides the locked ones; they show once the area is opened.
                GameObject lvl = Obj("Level" + (j + 1), area, at.x, at.y);
                Sprite(lvl, "level_" + (j + 1), 1.2f, 1.2f, 0);
                Add<SimpleFade>(lvl, f => f.speed = 2);
                Add<TitleLVL>(lvl, t =>
                {
                    t.areaIndex = 0;
                    t.lvlIndex = index;
                });
                GameObject locked = Obj("Level" + (j + 1) + "Locked", area, at.x, at.y, active: false);
                Sprite(locked, "level_" + (j + 1) + "_access_denied", 1.2f, 1.2f, 0);
                Add<SimpleFade>(locked, f => f.speed = 2);

                GameObject score = Obj("Level" + (j + 1) + "Score", lvl, 0, -0.8f);
                Sprite(score, "score", 1, 0.4f);
                Add<LVLScore>(score, s => s.lvlContainer = scoreSprites);

                // The challenge pair is hidden until the area is finished with three stars, or
                // until the secret unlocks it.
                GameObject challenge = Obj("Level" + (j + 1) + "Challenge", lvl, 0, -1.8f, active: false);
                Sprite(challenge, "challenge_" + (j + 1), 0.8f, 0.8f, 0);
                Add<SimpleFade>(challenge, f => f.speed = 2);
                challengeTiles[j] = Add<SelectSubSubs>(challenge, s =>
                {
                    s.lvl = index;
                    s.sceneName = "level_" + (index + 1) + "_c";
                    s.briefingSprite = Art("briefing_challenge_" + (index + 1), 5, 2);
                    s.fresh = Art("challenge_" + (index + 1) + "_fresh", 0.8f, 0.8f);
                    s.type = SelectSubSubs.Type.CHALLENGE;
                });
                GameObject challengeScore = Obj("Level" + (j + 1) + "ChallengeScore", challenge, 0, -0.6f);
                Sprite(challengeScore, "challenge_score", 0.8f, 0.3f);
                Add<ChallengeScore>(challengeScore, s => s.lvlContainer = scoreSprites);
                GameObject challengeLocked = Obj("Level" + (j + 1) + "ChallengeLocked", lvl, 0, -1.8f, active: false);
                Sprite(challengeLocked, "challenge_" + (j + 1) + "_access_denied", 0.8f, 0.8f, 0);
                Add<SimpleFade>(challengeLocked, f => f.speed = 2);
                challenges[j] = new LVLPair { lvl = challenge, accessDenied = challengeLocked };

                Add<SelectSubScene>(lvl, s =>
                {
                    s.sceneName = "level_" + (index + 1);
                    s.briefingSprite = Art("briefing_level_" + (index + 1), 5, 2);
                    s.fresh = Art("level_" + (index + 1) + "_fresh", 1.2f, 1.2f);
                    s.challenge = new[] { challenges[index] };
                });
                levels[j] = new LVLPair { lvl = lvl, accessDenied = locked };
            }
            Add<SelectScene>(area, s =>
            {
                s.subScene = levels;
                s.subsubScenes = challengeTiles;
                s.adds = challenges;
                s.mapMoveTrigger = "zoom0";
                s.buttonTime = 2;
            });
            SelectAreas selectAreas = Add<SelectAreas>(areasNode, s => s.lvlPairs = new[] { new LVLPair { lvl = area, accessDenied = areaLocked } });

            // The briefing: its sprite's bounds are the panel, a click outside them cancels.
            GameObject briefing = Obj("Briefing", root, BriefingOut.x, BriefingOut.y);
            Sprite(briefing, "briefing", 7, 9);
            MoveIn briefingMove = Add<MoveIn>(briefing, m =>
            {
                m.speed = 10;
                m.finalPos = BriefingIn;
                m.posZero = BriefingOut;
                m.direction = MoveIn.Direction.STAY;
                m.inMove = true;
            });
            GameObject briefMain = Obj("BriefMain", briefing, 0, 2.8f);
            Sprite(briefMain, "briefing_main", 5, 2);
            BriefingSprite main = Add<BriefingSprite>(briefMain, b => b.speed = 4);
            GameObject briefScore = Obj("BriefScore", briefing, 0, -2.6f);
            Sprite(briefScore, "briefing_score", 3, 0.8f);
            BriefingSprite scoreSprite = Add<BriefingSprite>(briefScore, b => b.speed = 4);
            BriefingScore states = Add<BriefingScore>(briefing, b =>
            {
                b.states = Arts("briefing_score", 4, 3, 0.8f);
                b.statesChallenge = Arts("briefing_challenge_score", 4, 3, 0.8f);
            });
            Add<Briefing>(briefing, b =>
            {
                b.briefingScore = states;
                b.main = main;
                b.score = scoreSprite;
            });

            GameObject engage = Obj("Engage", root, EngageOut.x, EngageOut.y);
            Sprite(engage, "engage", 3, 1);
            MoveIn engageMove = Add<MoveIn>(engage, m =>
            {
                m.speed = 6;
                m.finalPos = EngageIn;
                m.posZero = EngageOut;
                m.direction = MoveIn.Direction.STAY;
                m.inMove = true;
            });
            Add<EngageButton>(engage);

            // The dark screen is active at load; BriefingScreenInput.Awake hides it. The cancel
            // sprite lies on it, outside the briefing panel.
            GameObject dark = Obj("DarkScreen", root);
            Sprite(dark, "dark_screen", 16, 9, 0);
            FadeInUnScaled darkFade = Add<FadeInUnScaled>(dark, f =>
            {
                f.fadeInTime = 0.5f;
                f.transparency = 0.5f;
                f.fadeInTimer = 0;
            });
            GameObject cancel = Obj("Cancel", dark, -0.2f, 4);
            Sprite(cancel, "cancel", 0.6f, 0.6f);
            BriefingReferences references = Add<BriefingReferences>(map);
            BriefingScreenInput briefingInput = Add<BriefingScreenInput>(dark, b =>
            {
                b.engageButton = engage;
                b.cancelButton = cancel;
                b.br = references;
            });
            Add<CancelButton>(cancel, c =>
            {
                c.engageButton = engage;
                c.darkScreen = dark;
                c.selector = selector;
                c.mapMove = mapMove;
                c.briefingReferences = references;
            });
            references.briefing = briefing;
            references.darkScreen = darkFade;
            references.engageButton = engage;
            references.cancelButton = cancel;
            references.selector = selector;
            references.mapMove = mapMove;
            references.scenes = new[] { area };
            references.input = briefingInput;

            TileScreenInput tileInput = Add<TileScreenInput>(input, t =>
            {
                t.levels = new[] { area };
                t.selector = selector;
            });

            GameObject quitMute = Obj("QuitMute", root, (Mute.x + Quit.x) / 2, Mute.y);
            Sprite(quitMute, "quit_mute", 2, 1);
            Add<QuitMuteButtons>(quitMute, q =>
            {
                q.buttonSprites = Arts("quit_mute", 4, 2, 1);
                q.mute = Mute;
                q.quit = Quit;
            });

            GameObject secret = Obj("Secret1", root, Secret1.x, Secret1.y);
            Sprite(secret, "secret", 1, 1, 0);
            Add<SecretButton>(secret, s =>
            {
                s.selectAreas = selectAreas;
                s.tsi = tileInput;
            });
            GameObject secret2 = Obj("Secret2", root, Secret2.x, Secret2.y);
            Sprite(secret2, "secret", 1, 1, 0);
            Add<SecretButton2>(secret2, s => s.tsi = tileInput);

            // Leaving the title: the engage button drops, the briefing slides back out to the right.
            handler.moveDownObjects = new List<MoveIn> { engageMove };
            handler.moveLeftObject = new List<MoveIn> { briefingMove };
            handler.engageButton = engage;
            handler.cancelButton = cancel;
            handler.darkScreen = dark;
        }
    }
}
