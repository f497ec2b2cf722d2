/*
 * Routes tutorial events to MonoBehaviour subscribers by method name through Unity SendMessage,
 * using one list per event kind. receiveEvent compares the event's finalType with eleven types
 * cached in the constructor. For the match, it sends that kind's method name, such as onEnemyIn,
 * with the event cast to its class, to each subscriber in that list. Subscribers can join one list
 * or all lists through subscribeAll, and can leave all lists through unsubscribeAll; only the
 * next-screen list has its own removal. The event classes at the end each set finalType, and three
 * of them carry a value for the receiver.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using syvefen;
using weapons;

namespace syvefen
{
	public class TUTORIAL_Dispatcher
	{
    /// <summary>
    /// Subscribers are held as MonoBehaviour rather than as an interface, so receivers need no
    /// common type, only a method with the sent name.
    /// </summary>
    private List<MonoBehaviour> _enemyInReceiver;
    private List<MonoBehaviour> _enemyOutReceiver;
    private List<MonoBehaviour> _enemyZoomInReceiver;
    private List<MonoBehaviour> _enemyZoomOutReceiver;
    private List<MonoBehaviour> _errorReceiver;
    private List<MonoBehaviour> _railInReceiver;
    private List<MonoBehaviour> _railOutReceiver;
    private List<MonoBehaviour> _nextScreenReceiver;
    private List<MonoBehaviour> _endCaseReceiver;
    private List<MonoBehaviour> _nextCaseReceiver;
    private List<MonoBehaviour> _weaponTouchReceiver;
    private Type enemyIn;
    private Type enemyOut;
		private Type enemyZoomIn;
		private Type enemyZoomOut;
    private Type error;
		private Type railIn;
		private Type railOut;
		private Type nextScreen;
		private Type endCase;
		private Type nextCase;
		private Type weaponTouch;

		public TUTORIAL_Dispatcher()
		{
			// Every list starts empty, so receiveEvent can run before any subscription and then
			// notifies no one.
			_enemyInReceiver = new List<MonoBehaviour> ();
			_enemyOutReceiver = new List<MonoBehaviour> ();
			_enemyZoomInReceiver = new List<MonoBehaviour> ();
			_enemyZoomOutReceiver = new List<MonoBehaviour> ();
			_errorReceiver = new List<MonoBehaviour> ();
			_railInReceiver = new List<MonoBehaviour> ();
			_railOutReceiver = new List<MonoBehaviour> ();
			_nextScreenReceiver = new List<MonoBehaviour> ();
			_endCaseReceiver = new List<MonoBehaviour> ();
			_nextCaseReceiver = new List<MonoBehaviour> ();
			_weaponTouchReceiver = new List<MonoBehaviour> ();
			enemyIn = typeof(TUT_ENEMY_IN);
			enemyOut = typeof (TUT_ENEMY_OUT);
			enemyZoomIn = typeof (TUT_ENEMY_ZOOM_IN);
			enemyZoomOut = typeof (TUT_ENEMY_ZOOM_OUT);
			error = typeof(TUT_ERROR);
			railIn = typeof(TUT_RAIL_IN);
			railOut = typeof(TUT_RAIL_OUT);
			nextScreen = typeof(TUT_NEXT_SCREEN);
			endCase = typeof(TUT_END_CASE);
			nextCase = typeof(TUT_NEXT_CASE);
			weaponTouch = typeof (TUT_WEAPON_TOUCH);
		}


		/// <summary>
		/// A null event throws when finalType is read; an event whose finalType matches none of the
		/// cached types reaches no one.
		/// </summary>
		public void receiveEvent(TUTORIAL_Event gEvent)
		{
			Type type = gEvent.finalType;
			if(type == enemyIn) 
			{
				foreach (MonoBehaviour go in _enemyInReceiver) 
				{
					// Component.SendMessage calls the named method on every MonoBehaviour of the
					// subscriber's GameObject, not only on the subscribed component. With
					// DontRequireReceiver, an object without such a method is passed over without
					// an error.
					go.SendMessage("onEnemyIn", gEvent as TUT_ENEMY_IN, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(type == enemyOut) 
			{
				foreach (MonoBehaviour go in _enemyOutReceiver) 
				{
					go.SendMessage("onEnemyOut", gEvent as TUT_ENEMY_OUT, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(type == enemyZoomIn) 
			{
				foreach (MonoBehaviour go in _enemyZoomInReceiver) 
				{
					go.SendMessage("onEnemyZoomIn", gEvent as TUT_ENEMY_ZOOM_IN, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(type == enemyZoomOut) 
			{
				foreach (MonoBehaviour go in _enemyZoomOutReceiver) 
				{
					go.SendMessage("onEnemyZoomOut", gEvent as TUT_ENEMY_ZOOM_OUT, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(type == error)
			{
				foreach (MonoBehaviour go in _errorReceiver)
				{
					go.SendMessage("onError", gEvent as TUT_ERROR, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(type == railIn) 
		{
			foreach (MonoBehaviour go in _railInReceiver) 
			{
				go.SendMessage("onRailIn", gEvent as TUT_RAIL_IN, SendMessageOptions.DontRequireReceiver);
			}
		}
			else if(type == railOut) 
		{
			foreach (MonoBehaviour go in _railOutReceiver) 
			{
				go.SendMessage("onRailOut", gEvent as TUT_RAIL_OUT, SendMessageOptions.DontRequireReceiver);
			}
		}
			else if(type == nextScreen) 
			{
				foreach (MonoBehaviour go in _nextScreenReceiver) 
				{
					// Changing a list from inside its own callback, for example calling
					// unSubscribeNextScreen from onNextScreen, alters the list while foreach
					// enumerates it, and List<T> then throws InvalidOperationException.
					go.SendMessage("onNextScreen", gEvent as TUT_NEXT_SCREEN, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(type == endCase)
			{
				foreach (MonoBehaviour go in _endCaseReceiver)
				{
					go.SendMessage("onEndCase", gEvent as TUT_END_CASE, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(type == nextCase) 
			{
				foreach (MonoBehaviour go in _nextCaseReceiver) 
				{
					go.SendMessage("onNextCase", gEvent as TUT_NEXT_CASE, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(type == weaponTouch) 
			{
				foreach (MonoBehaviour go in _weaponTouchReceiver) 
				{
					go.SendMessage("onWeaponTouch", gEvent as TUT_WEAPON_TOUCH, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		/// <summary>
		/// Function to subscribe all event
		/// </summary>
		/// <param name="subscriber">Subscriber.</param>
		public void subscribeAll(MonoBehaviour subscriber)
		{
		// Adds to all eleven lists without checking for an earlier entry, so calling this twice,
		// or after a single-kind subscribe, makes the component receive that message twice per
		// event.
		_enemyInReceiver.Add (subscriber);
		_enemyOutReceiver.Add (subscriber);
		_enemyZoomInReceiver.Add (subscriber);
		_enemyZoomOutReceiver.Add (subscriber);
			_errorReceiver.Add (subscriber);
		_railInReceiver.Add (subscriber);
		_railOutReceiver.Add (subscriber);
		_nextScreenReceiver.Add (subscriber);
		_endCaseReceiver.Add (subscriber);
		_nextCaseReceiver.Add (subscriber);
		_weaponTouchReceiver.Add (subscriber);
		}
		public void unsubscribeAll(MonoBehaviour subscribe)
		{
			// Remove drops only the first matching entry in each list and does nothing where the
			// component is absent, so a component added twice stays subscribed once after one
			// call.
			_enemyInReceiver.Remove (subscribe);
			_enemyOutReceiver.Remove (subscribe);
			_enemyZoomInReceiver.Remove (subscribe);
			_enemyZoomOutReceiver.Remove (subscribe);
			_errorReceiver.Remove (subscribe);
			_railInReceiver.Remove (subscribe);
			_railOutReceiver.Remove (subscribe);
			_nextScreenReceiver.Remove (subscribe);
			_endCaseReceiver.Remove (subscribe);
			_nextCaseReceiver.Remove (subscribe);
			_weaponTouchReceiver.Remove (subscribe);

		}

		/// <summary>
		/// Single-kind subscribes also allow duplicates; none of them checks whether the component
		/// is already in the list.
		/// </summary>
		public void subscribeEnemyIn(MonoBehaviour subscriber)
		{
			_enemyInReceiver.Add (subscriber);
		}

		public void subscribeEnemyOut(MonoBehaviour subscriber)
		{
			_enemyOutReceiver.Add (subscriber);
		}

		public void subscribeEnemyZoomIn(MonoBehaviour subscriber)
		{
			_enemyZoomInReceiver.Add (subscriber);
		}
		public void subscribeEnemyZoomOut(MonoBehaviour subscriber)
		{
			_enemyZoomOutReceiver.Add (subscriber);
		}

		public void subscribeError(MonoBehaviour subscriber)
		{
			_errorReceiver.Add (subscriber);
		}

		public void subscribeRailIn(MonoBehaviour subscriber)
		{
			_railInReceiver.Add (subscriber);
		}

		public void subscribeRailOut(MonoBehaviour subscriber)
		{
			_railOutReceiver.Add (subscriber);
		}
		public void subscribeNextScreen(MonoBehaviour subscriber)
		{
			_nextScreenReceiver.Add (subscriber);
		}
		/// <summary>
		/// This is the only single-kind removal; other kinds are left through unsubscribeAll or
		/// clear.
		/// </summary>
		public void unSubscribeNextScreen(MonoBehaviour subscriber)
		{
      _nextScreenReceiver.Remove (subscriber);
		}
		public void subscribeEndCase(MonoBehaviour subscriber)
		{
			_endCaseReceiver.Add (subscriber);
		}
		public void subscribeNextCase(MonoBehaviour subscriber)
		{
			_nextCaseReceiver.Add (subscriber);
		}
		public void subscribeWeaponTouch(MonoBehaviour subscriber)
		{
			_weaponTouchReceiver.Add (subscriber);
		}

		/// <summary>
		/// Empties all eleven lists; the cached types stay, so the dispatcher can be reused with
		/// new subscribers.
		/// </summary>
		public void clear()
		{
			_enemyInReceiver.Clear();
			_enemyOutReceiver.Clear();
			_enemyZoomInReceiver.Clear();
			_enemyZoomOutReceiver.Clear();
			_errorReceiver.Clear();
			_railInReceiver.Clear();
			_railOutReceiver.Clear();
      _nextScreenReceiver.Clear();
			_endCaseReceiver.Clear();
			_nextCaseReceiver.Clear();
			_weaponTouchReceiver.Clear();
		}
	}





/// <summary>
/// Base of all tutorial events: module is set to this category type, while each subclass sets
/// finalType to its own class, which receiveEvent matches exactly.
/// </summary>
public class TUTORIAL_Event : EventBase
{
	public Type finalType;
	public TUTORIAL_Event(GameObject sender): base(sender)
	{
		module = typeof(TUTORIAL_Event);
	}
}

public class TUT_END_CASE : TUTORIAL_Event
{
	public TUT_END_CASE(GameObject sender): base(sender)
	{
		finalType = typeof(TUT_END_CASE);
	}
}


/// <summary>
/// Like each event class here, the constructor passes sender to the base and sets finalType; module
/// is already set by TUTORIAL_Event.
/// </summary>
public class TUT_ENEMY_IN : TUTORIAL_Event
{
	public TUT_ENEMY_IN(GameObject sender): base(sender)
	{
		finalType = typeof(TUT_ENEMY_IN);
	}
}

public class TUT_ENEMY_OUT : TUTORIAL_Event
{
	public TUT_ENEMY_OUT(GameObject sender): base(sender)
	{
		finalType = typeof(TUT_ENEMY_OUT);
	}
}

public class TUT_ENEMY_ZOOM_IN : TUTORIAL_Event
{
	public TUT_ENEMY_ZOOM_IN(GameObject sender): base(sender)
	{
		finalType = typeof(TUT_ENEMY_ZOOM_IN);
	}
}
public class TUT_ENEMY_ZOOM_OUT : TUTORIAL_Event
{
	public TUT_ENEMY_ZOOM_OUT(GameObject sender): base(sender)
	{
		finalType = typeof(TUT_ENEMY_ZOOM_OUT);
	}
}

public class TUT_ERROR : TUTORIAL_Event
{
	public TUT_ERROR(GameObject sender): base(sender)
	{
		finalType = typeof(TUT_ERROR);
	}
}

public class TUT_RAIL_IN : TUTORIAL_Event
{
	public TUT_RAIL_IN(GameObject sender): base(sender)
	{
		finalType = typeof(TUT_RAIL_IN);
	}
}

public class TUT_RAIL_OUT : TUTORIAL_Event
{
	public TUT_RAIL_OUT(GameObject sender): base(sender)
	{
		finalType = typeof(TUT_RAIL_OUT);
	}
}

public class TUT_NEXT_SCREEN : TUTORIAL_Event
{
  

  /// <summary>
  /// Passed unchanged to onNextScreen receivers along with the event.
  /// </summary>
  public int caseNumber;

	public TUT_NEXT_SCREEN(GameObject sender, int caseNumber): base(sender)
	{
    this.caseNumber = caseNumber;
		finalType = typeof(TUT_NEXT_SCREEN);
	}
}

public class TUT_NEXT_CASE : TUTORIAL_Event
{
	/// <summary>
	/// Set from the constructor argument and read by onNextCase receivers through the event.
	/// </summary>
	public int scene;
	public TUT_NEXT_CASE(GameObject sender, int scene): base(sender)
	{
		this.scene = scene;
		finalType = typeof(TUT_NEXT_CASE);
	}
}

public class TUT_WEAPON_TOUCH : TUTORIAL_Event
{
	/// <summary>
	/// The weapon kind given to the constructor, delivered with onWeaponTouch.
	/// </summary>
	public WeaponType weaponType;
	public TUT_WEAPON_TOUCH(GameObject sender, WeaponType weaponType): base(sender)
	{
		this.weaponType = weaponType;
		finalType = typeof(TUT_WEAPON_TOUCH);
	}
}


}
