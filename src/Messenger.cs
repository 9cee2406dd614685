/*
 * Routes named events that carry two or three arguments through one string-keyed delegate table
 * shared with MessengerInternal, so each event name holds a single handler signature across every
 * arity. AddListener and RemoveListener combine or strip handlers with delegate + and -, and
 * Broadcast invokes whatever delegate is stored under the name.
 */
#pragma warning disable 0618	// Obsolete message warning of MessengerInternal

public static class Messenger<T, U>
{
	// ADD LISTENER
	public static void AddListener(string eventType, Callback<T, U> handler)
	{
		MessengerInternal.OnListenerAdding(eventType, handler);
		// Adding the same handler twice makes each broadcast call it twice.
		eventTable[eventType] = (Callback<T, U>) eventTable[eventType] + handler;
	}

	// REMOVE LISTENER
	public static void RemoveListener(string eventType, Callback<T, U> handler)
	{
		MessengerInternal.OnListenerRemoving(eventType, handler);
		// Delegate - drops the last matching handler; once none remain the stored value is null,
		// and OnListenerRemoved then receives the name.
		eventTable[eventType] = (Callback<T, U>) eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved(eventType);
	}

	// BROADCAST
	public static void Broadcast(string eventType, T arg1, U arg2)
	{
		Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
	}

	public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);

		System.Delegate d;
		// A name with no entry is a silent no-op, so no listener runs and nothing is thrown.
		if( eventTable.TryGetValue(eventType, out d)) 
		{
			Callback<T, U> callback = d as Callback<T, U>;
			if (callback != null) 
			{
				callback(arg1, arg2);
			} 
			else 
			{
				// A stored delegate that is not a Callback<T, U> lands here, so broadcasting a
				// name registered with another signature throws instead of running.
				throw MessengerInternal.CreateBroadcastSignatureException(eventType);
			}
		}
	}

	// EVENT TABLE
	static System.Collections.Generic.Dictionary<string, System.Delegate> eventTable = MessengerInternal.eventTable;
}

public static class Messenger<T, U, V>
{
	// ADD LISTENER
	public static void AddListener(string eventType, Callback<T, U, V> handler)
	{
		MessengerInternal.OnListenerAdding(eventType, handler);
		eventTable[eventType] = (Callback<T, U, V>) eventTable[eventType] + handler;
	}

	// REMOVE LISTENER
	public static void RemoveListener(string eventType, Callback<T, U, V> handler)
	{
		MessengerInternal.OnListenerRemoving(eventType, handler);
		eventTable[eventType] = (Callback<T, U, V>) eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved(eventType);
	}

	// BROADCAST
	public static void Broadcast(string eventType, T arg1, U arg2, V arg3)
	{
		Broadcast(eventType, arg1, arg2, arg3, MessengerInternal.DEFAULT_MODE);
	}

	public static void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);

		System.Delegate d;
		if( eventTable.TryGetValue(eventType, out d)) 
		{
			Callback<T, U, V> callback = d as Callback<T, U, V>;
			if (callback != null) 
			{
				callback(arg1, arg2, arg3);
			} 
			else 
			{
				throw MessengerInternal.CreateBroadcastSignatureException(eventType);
			}
		}
	}

	// EVENT TABLE
	static System.Collections.Generic.Dictionary<string, System.Delegate> eventTable = MessengerInternal.eventTable;
}
