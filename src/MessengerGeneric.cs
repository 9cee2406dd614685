/*
 * Provides a global string-keyed event bus. Listeners for each event name are stored as one
 * combined multicast delegate, and Broadcast invokes that delegate if the name has any listeners.
 * Each name holds one delegate type, set by whichever overload added it first. Adding or
 * broadcasting with a different signature then fails. Scripts register in OnEnable and unregister
 * in OnDisable, so disabled objects stop receiving messages.
 */
using System.Collections.Generic;
using System;
using UnityEngine; 

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T,U>(T arg1,U arg2);
public delegate void Callback<T,U,V>(T arg1,U arg2, V arg3);

static internal class Messenger
{
	private static Dictionary<string, Delegate> eventTable = new Dictionary<string,Delegate>();

	public static void AddListener(string eventType, Callback handler) {
		addListenerImpl (eventType, handler);
	}
	static void addListenerImpl(string eventType, Delegate handler) {
		if(!eventTable.ContainsKey(eventType)) {
			// The key is seeded with null because Delegate.Combine(null, handler) returns just the
			// handler.
			eventTable.Add(eventType, null);
		}

		// Adding the same handler twice makes it run twice per broadcast. Delegate.Remove takes
		// off one occurrence, the last one added. Combine throws if the handler's type differs
		// from the one already stored.
		eventTable[eventType] = Delegate.Combine(eventTable[eventType], handler);
	}
	
	public static void AddListener<T>(string eventType, Callback<T> handler) {
		addListenerImpl(eventType, handler);
	}
	
	public static void AddListener<T, U>(string eventType, Callback<T, U> handler) {
		addListenerImpl(eventType, handler);
	}
	
	public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler) {
		addListenerImpl(eventType, handler);
	}
	
	public static void RemoveListener(string eventType, Callback handler) {
		removeListenerImpl(eventType, handler);
	}
	
	public static void RemoveListener<T>(string eventType, Callback<T> handler) {
		removeListenerImpl(eventType, handler);
	}
	
	public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler) {
		removeListenerImpl(eventType, handler);
	}
	
	public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler) {
		removeListenerImpl(eventType, handler);
	}

	static void removeListenerImpl(string eventType, Delegate handler) {
		if(eventTable.ContainsKey(eventType)) {
			eventTable[eventType] = Delegate.Remove(eventTable[eventType], handler);
			
			// Dropping the emptied key makes a later Broadcast of that name a no-op instead of a
			// signature error.
			if(eventTable[eventType] == null)
				eventTable.Remove(eventType);
		} else {
			// Removing from an unknown name only logs; it doesn't throw.
			Debug.LogError("Attempting to remove a listener for "+eventType+" that was not previously added");
		}
	}
	
	public static void Broadcast(string eventType) {
		Delegate d;
		// Broadcasting a name with no listeners does nothing.
		if(eventTable.TryGetValue(eventType, out d)){
			// The as-cast yields null when the stored delegate came from a different overload, for
			// example a Callback<int> listener on a name broadcast without arguments.
			Callback callback = d as Callback;
			if(callback != null){
				callback();
			} else {
				throw new Exception (string.Format("Broadcast event \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
			}
		}
	}
	
	public static void Broadcast<T>(string eventType, T arg1) {
		Delegate d;
		if(eventTable.TryGetValue(eventType, out d)){
			Callback<T> callback = d as Callback<T>;
			if(callback != null){
				callback(arg1);
			} else {
				throw new Exception (string.Format("Broadcast event \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
			}
			
		}
	}
	public static void Broadcast<T,U>(string eventType, T arg1, U arg2){
		Delegate d;
		if(eventTable.TryGetValue(eventType, out d)){
			Callback<T,U> callback = d as Callback<T,U>;
			if(callback != null){
				callback(arg1, arg2);
			} else {
				throw new Exception (string.Format("Broadcast event \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
			}
			
		}
	}
}
