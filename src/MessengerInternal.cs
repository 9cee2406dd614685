using System;
using System.Collections.Generic;

/// <summary>
/// The event table and the checks that Messenger<T,U> and Messenger<T,U,V> share.
/// </summary>
static internal class MessengerInternal
{
	public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	public static readonly MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

	// Gives the event its key, so the caller can read and combine its entry.
	public static void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
	{
		if(!eventTable.ContainsKey(eventType)) {
			eventTable.Add(eventType, null);
		}
	}

	public static void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved)
	{
		if(!eventTable.ContainsKey(eventType)) {
			throw new Exception(string.Format("Attempting to remove a listener for {0} that was not previously added", eventType));
		}
	}

	// The key goes when its last listener goes.
	public static void OnListenerRemoved(string eventType)
	{
		if(eventTable[eventType] == null) {
			eventTable.Remove(eventType);
		}
	}

	public static void OnBroadcasting(string eventType, MessengerMode mode)
	{
		if(mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType)) {
			throw new Exception(string.Format("Broadcasting message \"{0}\" but no listener found.", eventType));
		}
	}

	public static Exception CreateBroadcastSignatureException(string eventType)
	{
		return new Exception(string.Format("Broadcast event \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
	}
}
