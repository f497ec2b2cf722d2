/*
 * Test helpers that drive the example game through its text commands and step the engine frame by
 * frame, plus a component that records the events it receives. Start resets the game, after which
 * Run, IntoTitle and Engage send commands in sequence: IntoTitle leaves the game on the title,
 * where Engage expects to begin. Listen relies on the main camera already carrying an
 * EventDispatcher, so it is called after Start. The assembly attribute runs tests one at a time,
 * since every helper drives the same static Game and EngineHost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using syvefen;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Drives the example program the way its commands do.</summary>
    public static class Play
    {
        public static void Start()
        {
            EngineHost.LogSink = null;
            Game.Start();
        }

        public static void Run(params string[] lines)
        {
            // Stops at the first command Game.Run rejects, and the failing command text becomes
            // the assertion message.
            foreach (string line in lines) Assert.True(Game.Run(line), line);
        }

        /// <summary>A world point as the commands write it.</summary>
        public static string At(Vector2 p)
        {
            // Invariant formatting keeps the decimal point a dot whatever the machine's culture,
            // so a point like (1.5, -2) becomes "1.5 -2".
            return FormattableString.Invariant($"{p.x} {p.y}");
        }

        /// <summary>From scene 0 through the welcome click into the title, its tiles set up.</summary>
        public static void IntoTitle()
        {
            Run("wait 2", "click 0 0", "wait 2");
            Assert.True(Find("TitleRoot") != null);
        }

        /// <summary>On the title: opens the area, picks level tile j and engages it.</summary>
        public static void Engage(int j)
        {
            Run("click " + At(TitleScene.Area), "wait 0.6", "click " + At(TitleScene.Level(j)), "wait 2",
                "click " + At(TitleScene.EngageIn), "wait 1.2");
        }

        public static GameObject Find(string name)
        {
            return EngineHost.FindByName(name);
        }

        public static T Find<T>(string name) where T : Component
        {
            GameObject g = Find(name);
            Assert.True(g != null, name + " not found");
            return g.GetComponent<T>();
        }

        public static T Camera<T>() where T : Component
        {
            return UnityEngine.Camera.main.GetComponent<T>();
        }

        /// <summary>Runs frames until the condition holds; false if seconds pass first.</summary>
        public static bool Until(Func<bool> condition, float seconds)
        {
            // Checks before each step, then once more after time runs out. For example, with
            // seconds 0.05 and FrameTime 0.02, it checks and steps at t = 0, 0.02 and 0.04, then
            // makes a final check.
            for (float t = 0; t < seconds; t += EngineHost.FrameTime)
            {
                if (condition()) return true;
                EngineHost.Step(EngineHost.FrameTime);
            }
            return condition();
        }

        /// <summary>A new object that writes down the enemy, weapon and game-state events it is sent.</summary>
        public static EventLog Listen()
        {
            // The log is registered with the enemy and weapon dispatchers as a component, but with
            // the game-state dispatcher through its GameObject.
            EventDispatcher d = Camera<EventDispatcher>();
            EventLog log = new GameObject("EventLog").AddComponent<EventLog>();
            d.getENEMY_Dispatcher().subscribeAll(log);
            d.getENEMY_Dispatcher().subscribeSpawned(log);
            d.getWEAPON_Dispatcher().subscribeAll(log);
            d.getGAMESTATE_Dispatcher().subscribeAll(log.gameObject);
            return log;
        }
    }

    public class EventLog : MonoBehaviour
    {
        /// <summary>
        /// Each entry pairs Time.time at arrival with the event, in the order received.
        /// </summary>
        public readonly List<(float time, object e)> events = new List<(float, object)>();

        public List<T> Of<T>()
        {
            // Drops the times and keeps the events of type T in arrival order.
            return events.Select(x => x.e).OfType<T>().ToList();
        }

        void Add(object e) { events.Add((Time.time, e)); }
        void onSpawned(ENEMY_SPAWNED e) { Add(e); }
        void onHit(ENEMY_HIT e) { Add(e); }
        void onOverCharged(ENEMY_OVERCHARGED e) { Add(e); }
        void onUnderCharged(ENEMY_UNDERCHARGED e) { Add(e); }
        void onWillDie(ENEMY_WILLDIE e) { Add(e); }
        void onKilled(ENEMY_KILLED e) { Add(e); }
        void onEnemyDestroyed(ENEMY_DESTROYED e) { Add(e); }
        void onLastOne(ENEMY_LASTONE e) { Add(e); }
        void onShot(WEAPON_SHOT e) { Add(e); }
        void onWon(GAME_WON e) { Add(e); }
        void onLost(GAME_LOST e) { Add(e); }
        void onPaused(GAME_PAUSED e) { Add(e); }
        void onTrans(GAME_TRANS e) { Add(e); }
    }
}
