/*
 * Central router that owns one dispatcher per event category. Awake builds the dispatchers, and
 * other code fetches one through its getter in order to subscribe. A sender calls sendEvent, which
 * compares the event's module with the cached category Types and forwards the event to the
 * matching dispatcher, which then picks receivers by finalType. clear resets the subscriptions of
 * every category at once.
 */
using UnityEngine;
using System;

namespace syvefen
{
    public class EventDispatcher : MonoBehaviour
    {
        private ENEMY_Dispatcher enemyDispatcher;
        private Type enemyState;
        private GAMESTATE_Distpatcher gameStateDispatcher;
        private Type gameState;
        private MENU_Dispatcher menuDispatcher;
        private Type menuState;
        private PLAYER_Dispatcher playerDispatcher;
        private Type playerState;
        private TIMER_Dispatcher timerDispatcher;
        private Type timerState;
        private TITLE_Dispatcher titleDispatcher;
        private Type titleState;
        private TUTORIAL_Dispatcher tutorialDispatcher;
        private Type tutorialState;
        private WEAPON_Dispatcher weaponDispatcher;
        private Type weaponState;

        /// <summary>
        /// The dispatchers are created only here, so each getter returns null until this Awake has
        /// run. A script that subscribes from its own Awake can therefore get null, because Unity
        /// sets no Awake order between objects.
        /// </summary>
        void Awake()
        {
            enemyState = typeof(ENEMY_Event);
            gameState = typeof(GAMESTATE_Event);
            menuState = typeof(MENU_Event);
            playerState = typeof(PLAYER_Event);
            timerState = typeof(TIMER_Event);
            titleState = typeof(TITLE_Event);
            tutorialState = typeof(TUTORIAL_Event);
            weaponState = typeof(WEAPON_Event);

            enemyDispatcher = new ENEMY_Dispatcher();
            gameStateDispatcher = new GAMESTATE_Distpatcher();
            menuDispatcher = new MENU_Dispatcher();
            playerDispatcher = new PLAYER_Dispatcher();
            timerDispatcher = new TIMER_Dispatcher();
            titleDispatcher = new TITLE_Dispatcher();
            tutorialDispatcher = new TUTORIAL_Dispatcher();
            weaponDispatcher = new WEAPON_Dispatcher();
        }
        /// <summary>
        /// Routing uses exact Type equality on module, so an event whose module was never set, or
        /// is not one of the eight listed types, falls through every branch and is dropped without
        /// error. Example: new GAME_PAUSED(go, true) gets module GAMESTATE_Event from its base
        /// constructor, goes to gameStateDispatcher.receiveEvent, and its finalType then sends it
        /// to onPaused receivers.
        /// </summary>
        public void sendEvent(EventBase eventBase)
        {
            // A null eventBase throws a NullReferenceException here.
            Type type = eventBase.module;
            if (type == enemyState)
            {
                enemyDispatcher.receiveEvent(eventBase as ENEMY_Event);
            }
            else if (type == gameState)
            {
                gameStateDispatcher.receiveEvent(eventBase as GAMESTATE_Event);
            }
            else if (type == menuState)
            {
                menuDispatcher.receiveEvent(eventBase as MENU_Event);
            }
            else if (type == playerState)
            {
                playerDispatcher.receiveEvent(eventBase as PLAYER_Event);
            }
            else if (type == timerState)
            {
                timerDispatcher.receiveEvent(eventBase as TIMER_Event);
            }
            else if (type == titleState)
            {
                titleDispatcher.receiveEvent(eventBase as TITLE_Event);
            }
            else if (type == tutorialState)
            {
                tutorialDispatcher.receiveEvent(eventBase as TUTORIAL_Event);
            }
            else if (type == weaponState)
            {
                weaponDispatcher.receiveEvent(eventBase as WEAPON_Event);
            }
        }

        /// <summary>
        /// Each getter returns the single instance built in Awake, so subscriptions made through it
        /// are the ones sendEvent delivers to.
        /// </summary>
        public ENEMY_Dispatcher getENEMY_Dispatcher()
        {
            return enemyDispatcher;
        }

        public GAMESTATE_Distpatcher getGAMESTATE_Dispatcher()
        {
            return gameStateDispatcher;
        }

        public MENU_Dispatcher getMENU_Dispatcher()
        {
            return menuDispatcher;
        }

        public PLAYER_Dispatcher getPLAYER_Dispatcher()
        {
            return playerDispatcher;
        }

        public TIMER_Dispatcher getTIMER_Dispatcher()
        {
            return timerDispatcher;
        }

        public TITLE_Dispatcher getTITLE_Dispatcher()
        {
            return titleDispatcher;
        }

        public TUTORIAL_Dispatcher getTUTORIAL_Dispatcher()
        {
            return tutorialDispatcher;
        }

        public WEAPON_Dispatcher getWEAPON_Dispatcher()
        {
            return weaponDispatcher;
        }

        /// <summary>
        /// Empties the receiver lists of all eight dispatchers but keeps the dispatcher objects, so
        /// the getters still return the same instances.
        /// </summary>
        public void clear()
        {
            enemyDispatcher.clear();
            gameStateDispatcher.clear();
            menuDispatcher.clear();
            playerDispatcher.clear();
            timerDispatcher.clear();
            titleDispatcher.clear();
            tutorialDispatcher.clear();
            weaponDispatcher.clear();
        }
    }
}
