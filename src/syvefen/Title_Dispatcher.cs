/*
 * Routes title-screen events to ITitleReceiver subscribers kept in three lists, one each for
 * brief, mute and quit. receiveEvent reads finalType, compares it by exact equality with the types
 * cached in the constructor and calls the matching notify method on each receiver in that list.
 * subscribeAll registers one receiver in all three lists, and clear empties them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using syvefen;

namespace syvefen
{
	public class TITLE_Dispatcher
	{
		private List<ITitleReceiver> _briefReceiver;
		private List<ITitleReceiver> _muteReceiver;
		private List<ITitleReceiver> _quitReceiver;
		private Type brief;
		private Type mute;
		private Type quit;

	public TITLE_Dispatcher()
	{
		_briefReceiver = new List<ITitleReceiver> ();
		_muteReceiver = new List<ITitleReceiver> ();
		_quitReceiver = new List<ITitleReceiver> ();
		brief = typeof(TITLE_BRIEF);
		mute = typeof(TITLE_MUTE);
		quit = typeof (TITLE_QUIT);
	}


	public void receiveEvent(TITLE_Event gEvent)
	{
		// A null event throws here when finalType is read; an event whose finalType is unset or
		// matches none of the three types is ignored.
		Type type = gEvent.finalType;
 if(type == brief) 
		{
			foreach (ITitleReceiver receiver in _briefReceiver) 
			{
			receiver.notifyBrief(gEvent as TITLE_BRIEF);
			}
		}
 else if(type == mute) 
		{
			foreach (ITitleReceiver receiver in _muteReceiver) 
			{
			// Adding to _muteReceiver from inside a notifyMute callback changes the list while
			// foreach enumerates it, which List<T> rejects with InvalidOperationException; the
			// same holds for each list.
			receiver.notifyMute(gEvent as TITLE_MUTE);
			}
		}
 else if(type == quit) 
		{
			foreach (ITitleReceiver receiver in _quitReceiver) 
			{
			receiver.notifyQuit(gEvent as TITLE_QUIT);
			}
		}
	}

	/// <summary>
	/// Function to subscribe all event
	/// </summary>
	/// <param name="subscriber">Subscriber.</param>
	public void subscribeAll(ITitleReceiver subscriber)
	{
		subscribeBrief(subscriber);
		subscribeMute(subscriber);
		subscribeQuit(subscriber);

	}

	public void subscribeBrief(ITitleReceiver subscriber)
	{
		_briefReceiver.Add (subscriber);
	}
	public void subscribeMute(ITitleReceiver subscriber)
	{
		_muteReceiver.Add (subscriber);
	}
	public void subscribeQuit(ITitleReceiver subscriber)
	{
		_quitReceiver.Add (subscriber);
	}
	

	public void clear()
	{
		_briefReceiver.Clear();
		_muteReceiver.Clear();
		_quitReceiver.Clear();
		}
	}





public class TITLE_Event : EventBase
{
	public Type finalType;
	public TITLE_Event(GameObject sender): base(sender)
	{
		module = typeof(TITLE_Event);
	}
}

public class TITLE_BRIEF : TITLE_Event
{
	public TITLE_BRIEF(GameObject sender): base(sender)
	{
		finalType = typeof(TITLE_BRIEF);

	}
}

public class TITLE_MUTE : TITLE_Event
{
	public TITLE_MUTE(GameObject sender): base(sender)
	{
		finalType = typeof(TITLE_MUTE);

	}
}

public class TITLE_QUIT : TITLE_Event
{
	public TITLE_QUIT(GameObject sender): base(sender)
	{
		finalType = typeof(TITLE_QUIT);

	}
}




}
