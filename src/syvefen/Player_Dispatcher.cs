/*
 * Routes player events to their subscribers. receiveEvent first sends any PLAYER_BREAk_INPUT event
 * by Unity SendMessage to the registered GameObjects. Otherwise it matches the event's finalType
 * against three cached types and calls the matching IPlayerReceiver method on each receiver in
 * that list. Subscribers are added per event kind or through subscribeAll, and they are removed
 * only by clear, which empties every list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using syvefen;

namespace syvefen
{
	public class PLAYER_Dispatcher
	{
		private List<IPlayerReceiver> _turnReceiver;
		private List<IPlayerReceiver> _destroyedReceiver;
		private List<IPlayerReceiver> _langDmgReceiver;
		private List<GameObject> _inputBreak;
		private Type turn,death,laneDmg ;


		public PLAYER_Dispatcher()
		{
			_turnReceiver = new List<IPlayerReceiver> ();
			_destroyedReceiver = new List<IPlayerReceiver> ();
			_langDmgReceiver = new List<IPlayerReceiver> ();
			_inputBreak = new List<GameObject> ();
			turn = typeof(PLAYER_TURN);
			death = typeof(TRACK_DESTROYED);
			laneDmg = typeof (TRACK_LANEDMG);
		}


		public void receiveEvent(PLAYER_Event gEvent)
		{
			Type type = gEvent.finalType;
			// The input-break case is tested with is, so it also catches subclasses, and it runs
			// before the finalType checks. Every other case needs finalType to equal the cached
			// type exactly, and an event that matches none of them is dropped without notice.
			if(gEvent is PLAYER_BREAk_INPUT){
					foreach(GameObject go in _inputBreak){
						go.SendMessage("onInputBreak",gEvent as PLAYER_BREAk_INPUT,SendMessageOptions.DontRequireReceiver);
					}

			}
			else if(type == turn)
			{
				foreach (IPlayerReceiver receiver in _turnReceiver) 
				{
					// The as cast relies on finalType naming the event's real class; if finalType
					// was reassigned to another class, the receiver gets null.
					receiver.notifyTurn(gEvent as PLAYER_TURN);
				}
			}
			else if(type == death)
			{
				foreach (IPlayerReceiver receiver in _destroyedReceiver) 
				{
					receiver.notifyDestroyed(gEvent as TRACK_DESTROYED);
				}
			}
			else if(type == laneDmg)
			{
				foreach (IPlayerReceiver receiver in _langDmgReceiver) 
				{
					receiver.notifyLaneDmg(gEvent as TRACK_LANEDMG);
				}
			}
		}

		/// <summary>
		/// Function to subscribe all event
		/// </summary>
		/// <param name="subscriber">Subscriber.</param>
		public void subscribeAll(IPlayerReceiver subscriber)
		{
			// A receiver already in a list is added again, so it is notified twice per event.
			subscribeTurn(subscriber);
			subscribeDestroyed(subscriber);
			subscribeLaneDmg(subscriber);

		}

		public void subscribeInputBreak(GameObject go){
			_inputBreak.Add(go);
		}

		public void subscribeTurn(IPlayerReceiver subscriber)
		{
			_turnReceiver.Add (subscriber);
		}

		public void subscribeDestroyed(IPlayerReceiver subscriber)
		{
			_destroyedReceiver.Add (subscriber);
		}

		public void subscribeLaneDmg(IPlayerReceiver subscriber)
		{
			_langDmgReceiver.Add (subscriber);
		}

		public void clear()
		{
			_turnReceiver.Clear();
			_destroyedReceiver.Clear();
			_langDmgReceiver.Clear();
			_inputBreak.Clear ();
		}
	}





	public class PLAYER_Event : EventBase
	{
		public Type finalType;
		public PLAYER_Event(GameObject sender): base(sender)
		{
			module = typeof(PLAYER_Event);
		}
	}

	public class PLAYER_TURN : PLAYER_Event
	{
		public PLAYER_TURN(GameObject sender): base(sender)
		{
			finalType = typeof(PLAYER_TURN);
		}
	}

	public class TRACK_DESTROYED : PLAYER_Event
	{
		public TRACK_DESTROYED(GameObject sender): base(sender)
		{
			finalType = typeof(TRACK_DESTROYED);
		}
	}

	public class TRACK_LANEDMG : PLAYER_Event
	{
		public TRACK_LANEDMG(GameObject sender): base(sender)
		{
			finalType = typeof(TRACK_LANEDMG);
		}
	}


}
