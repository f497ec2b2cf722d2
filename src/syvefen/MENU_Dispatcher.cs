/*
 * Routes menu events to subscribed components. The subscribe methods append to one list per kind.
 * receiveEvent reads finalType, which each MENU_ subclass sets to its own class, and sends a named
 * message to every component in the matching list. It uses DontRequireReceiver, so components that
 * lack the method are skipped. The shared base constructor sets module to MENU_Event, so
 * EventDispatcher hands these events here; entries leave through unsubscribeAll or clear.
 */
using System;
using UnityEngine;

namespace syvefen
{
    public class MENU_Dispatcher
    {
        private System.Collections.Generic.List<MonoBehaviour> _abortReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _quitReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _resumeReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _upReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _downReceiver;

        public MENU_Dispatcher()
        {
            _abortReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _quitReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _resumeReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _upReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _downReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            abort = typeof(MENU_ABORT);
            quit = typeof(MENU_QUIT);
            resume = typeof(MENU_RESUME);
            menuUp = typeof(MENU_UP);
            menuDown = typeof(MENU_DOWN);
        }
        Type abort;
        Type quit;
        Type resume;
        Type menuUp;
        Type menuDown;

        /// <summary>
        /// The up check is a separate if ahead of the else-if chain for the other four kinds, but
        /// because finalType holds one value, at most one branch still runs. Example: a MENU_DOWN
        /// event fails the up test, then abort, quit and resume, and sends onDown. The semicolons
        /// after some blocks are empty statements and change nothing.
        /// </summary>
        public void receiveEvent(MENU_Event gEvent)
        {
            Type type = gEvent.finalType;
            if (type == menuUp)
            {
                // Handlers must not change this dispatcher's lists while dispatch runs, since a
                // List changed during foreach throws InvalidOperationException.
                foreach (MonoBehaviour receiver in _upReceiver)
                {
                    receiver.SendMessage("onUp", gEvent as MENU_UP,SendMessageOptions.DontRequireReceiver);
                };
            };
            if (type == abort)
            {
                foreach (MonoBehaviour receiver in _abortReceiver)
                {
                    receiver.SendMessage("onAbort", gEvent as MENU_ABORT, SendMessageOptions.DontRequireReceiver);
                };
            }
            else if (type == quit)
            {
                foreach (MonoBehaviour receiver in _quitReceiver)
                {
                    receiver.SendMessage("onQuit", gEvent as MENU_QUIT, SendMessageOptions.DontRequireReceiver);
                };
            }
            else if (type == resume)
            {
                foreach (MonoBehaviour receiver in _resumeReceiver)
                {
                    receiver.SendMessage("onResume", gEvent as MENU_RESUME, SendMessageOptions.DontRequireReceiver);
                };
            }
            else if (type == menuDown)
            {
                foreach (MonoBehaviour receiver in _downReceiver)
                {
                    receiver.SendMessage("onDown", gEvent as MENU_DOWN, SendMessageOptions.DontRequireReceiver);
                };
            };
        }

        /// <summary>
        /// This is the only path into _downReceiver, because no single-kind subscribe exists for
        /// down, so a component that wants onDown must use subscribeAll. There is no duplicate
        /// check, so calling this twice, or after a single-kind subscribe, doubles delivery.
        /// </summary>
        public void subscribeAll(MonoBehaviour subscriber)
        {
            _abortReceiver.Add(subscriber);
            _quitReceiver.Add(subscriber);
            _resumeReceiver.Add(subscriber);
            _upReceiver.Add(subscriber);
            _downReceiver.Add(subscriber);
        }

        /// <summary>
        /// List.Remove takes out only the first match in each list, so one call leaves a
        /// twice-added subscriber in once.
        /// </summary>
        public void unsubscribeAll(MonoBehaviour subscriber)
        {
            _abortReceiver.Remove(subscriber);
            _quitReceiver.Remove(subscriber);
            _resumeReceiver.Remove(subscriber);
            _upReceiver.Remove(subscriber);
            _downReceiver.Remove(subscriber);
        }

        public void subscribeUp(MonoBehaviour subscriber)
        {
            _upReceiver.Add(subscriber);
        }

        public void subscribeAbort(MonoBehaviour subscriber)
        {
            _abortReceiver.Add(subscriber);
        }

        public void subscribeQuit(MonoBehaviour subscriber)
        {
            _quitReceiver.Add(subscriber);
        }


        public void subscribeResume(MonoBehaviour subscriber)
        {
            _resumeReceiver.Add(subscriber);
        }

        /// <summary>
        /// Drops every subscriber from all five lists.
        /// </summary>
        public void clear()
        {
            _abortReceiver.Clear();
            _quitReceiver.Clear();
            _resumeReceiver.Clear();
            _upReceiver.Clear();
            _downReceiver.Clear();
        }

    }

    /// <summary>
    /// Base for menu events. module routes the event to this dispatcher, and finalType, which stays
    /// null until a subclass sets it, picks the receiver list.
    /// </summary>
    public class MENU_Event : EventBase
    {
        public Type finalType;

        public MENU_Event(GameObject sender)
            :base(sender)
        {
            module = typeof(MENU_Event);
        }
    }

    public class MENU_ABORT : MENU_Event
    {
        public MENU_ABORT(GameObject sender)
            :base(sender)
        {
            finalType = typeof(MENU_ABORT);
        }
    }
    
    public class MENU_DOWN : MENU_Event
    {
        public MENU_DOWN(GameObject sender)
            :base(sender)
        {
            finalType = typeof(MENU_DOWN);
        }
    }

    public class MENU_QUIT : MENU_Event
    {
        public MENU_QUIT(GameObject sender)
            :base(sender)
        {
            finalType = typeof(MENU_QUIT);
        }
    }

    public class MENU_RESUME : MENU_Event
    {
        public MENU_RESUME(GameObject sender)
            :base(sender)
        {
            finalType = typeof(MENU_RESUME);
        }
    }

    public class MENU_UP : MENU_Event
    {
        public MENU_UP(GameObject sender)
            :base(sender)
        {
            finalType = typeof(MENU_UP);
        }
    }
}
