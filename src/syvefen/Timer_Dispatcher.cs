/*
 * Forwards TIMER_COUNT events to every subscribed ITimeReceiver. receiveEvent compares the event's
 * finalType with the cached TIMER_COUNT type, calls notifyCount in subscription order and ignores
 * any other finalType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using syvefen;

namespace syvefen
{
	public class TIMER_Dispatcher
	{
		private List<ITimeReceiver> _timeReceiver;
		private Type count;

	public TIMER_Dispatcher()
	{
		_timeReceiver = new List<ITimeReceiver> ();
		count = typeof(TIMER_COUNT);
	}

	public void receiveEvent(TIMER_Event gEvent)
	{
		Type type = gEvent.finalType;
 if(type == count) 
		{
			foreach (ITimeReceiver receiver in _timeReceiver) 
			{
				receiver.notifyCount(gEvent as TIMER_COUNT);
			}
		}
	}

	/// <summary>
	/// Function to subscribe all event
	/// </summary>
	/// <param name="subscriber">Subscriber.</param>
	public void subscribeAll(ITimeReceiver subscriber)
	{
		subscribeCount(subscriber);

	}

	public void subscribeCount(ITimeReceiver subscriber)
	{
		// Duplicates are kept, so a receiver added twice is notified twice per event; clear is the
		// only way to remove it.
		_timeReceiver.Add (subscriber);
	}

	public void clear()
	{
		_timeReceiver.Clear();
		}
	}





public class TIMER_Event : EventBase
{
	public Type finalType;
	public TIMER_Event(GameObject sender): base(sender)
	{
		module = typeof(TIMER_Event);
	}
}

public class TIMER_COUNT : TIMER_Event
{
	public TIMER_COUNT(GameObject sender): base(sender)
	{
		finalType = typeof(TIMER_COUNT);

	}
}



}
