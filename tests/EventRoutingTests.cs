/*
 * Checks that EventDispatcher delivers each event only to handlers for its family and kind. A
 * Recorder component subscribes to the game state, weapon and enemy dispatchers, then notes every
 * handler call as a string. The dispatcher field is shared by all tests in the class and is reset
 * by each call to Subscribed.
 */
using System.Collections.Generic;
using syvefen;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EventRoutingTests
    {
        /// <summary>Writes down every dispatcher message it gets.</summary>
        private class Recorder : MonoBehaviour
        {
            /// <summary>
            /// Each handler is private and is chosen by its event type, so only the kinds listed
            /// here can be recorded.
            /// </summary>
            public readonly List<string> got = new List<string>();
            void onPaused(GAME_PAUSED e) { got.Add("paused " + e.pauseIt); }
            void onWon(GAME_WON e) { got.Add("won"); }
            void onLost(GAME_LOST e) { got.Add("lost"); }
            void onShot(WEAPON_SHOT e) { got.Add("shot"); }
            void onEnemyDestroyed(ENEMY_DESTROYED e) { got.Add("destroyed"); }
        }

        private static EventDispatcher dispatcher;

        private static Recorder Subscribed()
        {
            Play.Start();
            dispatcher = Play.Camera<EventDispatcher>();
            GameObject g = new GameObject("Recorder");
            Recorder r = g.AddComponent<Recorder>();
            // The game state dispatcher is given the GameObject, while the other two get the
            // component itself.
            dispatcher.getGAMESTATE_Dispatcher().subscribeAll(g);
            dispatcher.getWEAPON_Dispatcher().subscribeAll(r);
            dispatcher.getENEMY_Dispatcher().subscribeAll(r);
            return r;
        }

        [Fact]
        public void EventsGoToTheirFamilyAndKindOnly()
        {
            Recorder r = Subscribed();
            dispatcher.sendEvent(new GAME_PAUSED(null, true));
            dispatcher.sendEvent(new WEAPON_SHOT(null, weapons.WeaponType.PLUS));
            dispatcher.sendEvent(new ENEMY_DESTROYED(null, enemy.EnemyType.ANT));
            dispatcher.sendEvent(new GAME_WON(null));
            // The list is read straight after the sends with no wait. So delivery happens during
            // sendEvent, in send order, and each event reaches only its own handler.
            Assert.Equal(new[] { "paused True", "shot", "destroyed", "won" }, r.got);
        }

        [Fact]
        public void UnmatchedEventsReachNobody()
        {
            Recorder r = Subscribed();
            GAME_PAUSED wrongKind = new GAME_PAUSED(null, true);
            // One event has its finalType set to the family base, one is a bare EventBase, and one
            // has its module moved to EventBase. None of them matches a handler.
            wrongKind.finalType = typeof(GAMESTATE_Event);
            dispatcher.sendEvent(wrongKind);
            dispatcher.sendEvent(new EventBase(null));
            GAME_WON noFamily = new GAME_WON(null);
            noFamily.module = typeof(EventBase);
            dispatcher.sendEvent(noFamily);
            Assert.Empty(r.got);
        }

        [Fact]
        public void ClearDropsSubscribersButKeepsTheDispatchers()
        {
            Recorder r = Subscribed();
            GAMESTATE_Distpatcher gameState = dispatcher.getGAMESTATE_Dispatcher();
            dispatcher.clear();
            dispatcher.sendEvent(new GAME_LOST(null));
            Assert.Empty(r.got);

            // After clear the same dispatcher object is still returned. Subscribing it again to
            // Lost alone brings delivery back.
            Assert.Same(gameState, dispatcher.getGAMESTATE_Dispatcher());
            gameState.subscribeLost(r.gameObject);
            dispatcher.sendEvent(new GAME_LOST(null));
            Assert.Equal(new[] { "lost" }, r.got);
        }
    }
}
