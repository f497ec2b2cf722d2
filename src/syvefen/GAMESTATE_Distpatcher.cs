/*
 * Routes game-state events to subscribed GameObjects. Unlike the enemy and menu dispatchers, it
 * stores GameObjects, its subscribe methods ignore a GameObject already in the list, and it has no
 * per-subscriber removal, so entries leave only through clear. receiveEvent reads finalType, which
 * each GAME_ subclass constructor sets to its own class, picks one list and sends a named message
 * to every GameObject in it. The shared base constructor sets module to GAMESTATE_Event, which
 * lets EventDispatcher hand these events here.
 */
using System;
using UnityEngine;

namespace syvefen
{
    public class GAMESTATE_Distpatcher
    {
        private System.Collections.Generic.List<GameObject> _exitReceiver;
        private System.Collections.Generic.List<GameObject> _loadedReceiver;
        private System.Collections.Generic.List<GameObject> _lostReceiver;
        private System.Collections.Generic.List<GameObject> _pausedReceiver;
        private System.Collections.Generic.List<GameObject> _runningReceiver;
        private System.Collections.Generic.List<GameObject> _stopReceiver;
        private System.Collections.Generic.List<GameObject> _transReceiver;
        private System.Collections.Generic.List<GameObject> _tuningReceiver;
        private System.Collections.Generic.List<GameObject> _wonReceiver;

        /// <summary>
        /// All nine lists start empty, and each cached Type is a value receiveEvent compares
        /// finalType against.
        /// </summary>
        public GAMESTATE_Distpatcher()
        {
            _exitReceiver = new System.Collections.Generic.List<GameObject>();
            _loadedReceiver = new System.Collections.Generic.List<GameObject>();
            _lostReceiver = new System.Collections.Generic.List<GameObject>();
            _pausedReceiver = new System.Collections.Generic.List<GameObject>();
            _runningReceiver = new System.Collections.Generic.List<GameObject>();
            _stopReceiver = new System.Collections.Generic.List<GameObject>();
            _transReceiver = new System.Collections.Generic.List<GameObject>();
            _tuningReceiver = new System.Collections.Generic.List<GameObject>();
            _wonReceiver = new System.Collections.Generic.List<GameObject>();
            exit = typeof(GAME_EXIT);
            loaded = typeof(GAME_LOADED);
            lost = typeof(GAME_LOST);
            paused = typeof(GAME_PAUSED);
            running = typeof(GAME_RUNNING);
            stop = typeof(GAME_STOP);
            trans = typeof(GAME_TRANS);
            tuning = typeof(GAME_TUNING);
            won = typeof(GAME_WON);
        }
        Type exit;
        Type loaded;
        Type lost;
        Type paused;
        Type running;
        Type stop;
        Type trans;
        Type tuning;
        Type won;

        /// <summary>
        /// At most one branch runs, because finalType holds a single value. Example: a GAME_WON
        /// event fails the eight earlier comparisons and sends onWon to each listed GameObject. A
        /// finalType that is null or matches no branch sends nothing, and a null gEvent throws on
        /// the first line.
        /// </summary>
        public void receiveEvent(GAMESTATE_Event gEvent)
        {
            Type type = gEvent.finalType;
            if (type == exit)
            {
                // Handlers must not add a new GameObject to this dispatcher while it dispatches,
                // since adding to a List during foreach throws InvalidOperationException.
                foreach (GameObject receiver in _exitReceiver)
                {
                    // With no SendMessageOptions, Unity's default RequireReceiver applies: Unity
                    // logs an error when no script on the receiver has an onExit method, and it
                    // calls every script that does have one.
                    receiver.SendMessage("onExit", gEvent as GAME_EXIT);
                }
            }
            else if (type == loaded)
            {
                foreach (GameObject receiver in _loadedReceiver)
                {
                    receiver.SendMessage("onLoaded", gEvent as GAME_LOADED);
                }
            }
            else if (type == lost)
            {
                foreach (GameObject receiver in _lostReceiver)
                {
                    receiver.SendMessage("onLost", gEvent as GAME_LOST);
                }
            }
            else if (type == paused)
            {
                foreach (GameObject receiver in _pausedReceiver)
                {
                    receiver.SendMessage("onPaused", gEvent as GAME_PAUSED);
                }
            }
            else if (type == running)
            {
                foreach (GameObject receiver in _runningReceiver)
                {
                    receiver.SendMessage("onRunning", gEvent as GAME_RUNNING);
                }
            }
            else if (type == stop)
            {
                foreach (GameObject receiver in _stopReceiver)
                {
                    receiver.SendMessage("onStop", gEvent as GAME_STOP);
                }
            }
            else if (type == trans)
            {
                foreach (GameObject receiver in _transReceiver)
                {
                    receiver.SendMessage("onTrans", gEvent as GAME_TRANS);
                }
            }
            else if (type == tuning)
            {
                foreach (GameObject receiver in _tuningReceiver)
                {
                    receiver.SendMessage("onTuning", gEvent as GAME_TUNING);
                }
            }
            else if (type == won)
            {
                foreach (GameObject receiver in _wonReceiver)
                {
                    receiver.SendMessage("onWon", gEvent as GAME_WON);
                }
            }
        }

        /// <summary>
        /// Covers eight kinds but not exit, which needs its own subscribeExit call. Each call goes
        /// through a Contains-checked method, so repeating subscribeAll adds nothing.
        /// </summary>
        public void subscribeAll(GameObject subscriber)
        {
            subscribeLoaded(subscriber);
            subscribeLost(subscriber);
            subscribePause(subscriber);
            subscribeRunning(subscriber);
            subscribeStop(subscriber);
            subscribeTrans(subscriber);
            subscribeTuning(subscriber);
            subscribeWon(subscriber);
        }

        /// <summary>
        /// The Contains check makes subscribing idempotent: a second call with the same GameObject
        /// leaves a single entry, which still gets one message per event. The check scans the list
        /// linearly.
        /// </summary>
        public void subscribeExit(GameObject subscriber)
        {
            if (!_exitReceiver.Contains(subscriber))
            {
                _exitReceiver.Add(subscriber);   
            }
        }

        public void subscribeLoaded(GameObject subscriber)
        {
            if (!_loadedReceiver.Contains(subscriber))
            {
                _loadedReceiver.Add(subscriber);   
            }
        }

        public void subscribeLost(GameObject subscriber)
        {
            if (!_lostReceiver.Contains(subscriber))
            {
                _lostReceiver.Add(subscriber);   
            }
        }

        public void subscribePause(GameObject subscriber)
        {
            if (!_pausedReceiver.Contains(subscriber))
            {
                _pausedReceiver.Add(subscriber);   
            }
        }

        public void subscribeRunning(GameObject subscriber)
        {
            if (!_runningReceiver.Contains(subscriber))
            {
                _runningReceiver.Add(subscriber);   
            }
        }

        public void subscribeStop(GameObject subscriber)
        {
            if (!_stopReceiver.Contains(subscriber))
            {
                _stopReceiver.Add(subscriber);   
            }
        }

        public void subscribeTrans(GameObject subscriber)
        {
            if (!_transReceiver.Contains(subscriber))
            {
                _transReceiver.Add(subscriber);   
            }
        }

        public void subscribeTuning(GameObject subscriber)
        {
            if (!_tuningReceiver.Contains(subscriber))
            {
                _tuningReceiver.Add(subscriber);   
            }
        }

        public void subscribeWon(GameObject subscriber)
        {
            if (!_wonReceiver.Contains(subscriber))
            {
                _wonReceiver.Add(subscriber);   
            }
        }

        /// <summary>
        /// This is the only way to remove subscribers here; it empties all nine lists at once.
        /// </summary>
        public void clear()
        {
            _exitReceiver.Clear();
            _loadedReceiver.Clear();
            _lostReceiver.Clear();
            _pausedReceiver.Clear();
            _runningReceiver.Clear();
            _stopReceiver.Clear();
            _transReceiver.Clear();
            _tuningReceiver.Clear();
            _wonReceiver.Clear();
        }
    }

    /// <summary>
    /// Base for game-state events. module routes the event to this dispatcher, and finalType, set
    /// by each subclass, picks the receiver list.
    /// </summary>
    public class GAMESTATE_Event : EventBase
    {
        /// <summary>
        /// finalType stays null if a subclass does not set it, and receiveEvent then matches no
        /// branch.
        /// </summary>
        public Type finalType;

        public GAMESTATE_Event(GameObject sender)
            :base(sender)
        {
            module = typeof(GAMESTATE_Event);
        }
    }

    public class GAME_EXIT : GAMESTATE_Event
    {
        public GAME_EXIT(GameObject sender)
            :base(sender)
        {
            finalType = typeof(GAME_EXIT);
        }
    }

    public class GAME_LOADED : GAMESTATE_Event
    {
        public GAME_LOADED(GameObject sender)
            :base(sender)
        {
            finalType = typeof(GAME_LOADED);
        }
    }

    public class GAME_LOST : GAMESTATE_Event
    {
        public GAME_LOST(GameObject sender)
            :base(sender)
        {
            finalType = typeof(GAME_LOST);
        }
    }

    public class GAME_PAUSED : GAMESTATE_Event
    {
        /// <summary>
        /// pauseIt holds the pause argument as given, so onPaused receivers get both true and false
        /// through the same message.
        /// </summary>
        public bool pauseIt;

        public GAME_PAUSED(GameObject sender, bool pause)
            :base(sender)
        {
            this.finalType = typeof(GAME_PAUSED);
            this.pauseIt = pause;
        }
    }

    public class GAME_RUNNING : GAMESTATE_Event
    {
        public GAME_RUNNING(GameObject sender)
            :base(sender)
        {
            finalType = typeof(GAME_RUNNING);
        }
    }

    public class GAME_STOP : GAMESTATE_Event
    {
        public GAME_STOP(GameObject sender)
            :base(sender)
        {
            finalType = typeof(GAME_STOP);
        }
    }

    public class GAME_TRANS : GAMESTATE_Event
    {
        /// <summary>
        /// The scene name is stored as passed, with no check for null or empty.
        /// </summary>
        public string nextSceneName;
        public GAME_TRANS(GameObject sender, string sceneName)
            :base(sender)
        {
            this.nextSceneName = sceneName;
            this.finalType = typeof(GAME_TRANS);
        }
    }

    public class GAME_TUNING : GAMESTATE_Event
    {
        public GAME_TUNING(GameObject sender)
            :base(sender)
        {
            finalType = typeof(GAME_TUNING);
        }
    }

    public class GAME_WON : GAMESTATE_Event
    {
        /// <summary>
        /// The field initializer sets life to 3 before the constructor body runs. The constructor
        /// takes no life argument, so a sender can only change it by assigning it after
        /// construction.
        /// </summary>
        public int life = 3;
        public GAME_WON(GameObject sender)
            :base(sender)
        {
            finalType = typeof(GAME_WON);
        }
    }
}
