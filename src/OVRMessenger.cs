/*
 * Offers a second string-keyed event bus with its own table and the OVRCallback delegate types.
 * Each event name maps to one combined multicast delegate, which Broadcast invokes after checking
 * its type. There are listener overloads for zero, two and three arguments, and Broadcast
 * overloads for zero, one and two.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void OVRCallback();
public delegate void OVRCallback<T>(T arg1);
public delegate void OVRCallback<T,U>(T arg1,U arg2);
public delegate void OVRCallback<T,U,V>(T arg1,U arg2, V arg3);

public enum MessengerMode 
{
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER,
}

static public class OVRMessenger
{
	/// <summary>
	/// This table is separate from Messenger's, so the same event name on the two buses reaches
	/// different listeners.
	/// </summary>
	private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	
	//No parameters
	public static void AddListener(string eventType, OVRCallback handler){
		addListenerImpl(eventType, handler);
	}
	static void addListenerImpl(string eventType, Delegate handler) {
		if(!eventTable.ContainsKey(eventType)){
			// The key is seeded with null because Delegate.Combine(null, handler) returns just the
			// handler.
			eventTable.Add(eventType, null);
		}
		
		// Combine throws if the handler's delegate type differs from the one already stored under
		// that name, for example an OVRCallback<int,int> added where an OVRCallback sits.
		eventTable[eventType] = Delegate.Combine(eventTable[eventType], handler);
	}

	//Double parameters
	public static void AddListener<T,U>(string eventType, OVRCallback<T, U> handler) {
		addListenerImpl(eventType, handler);
	}
	
	//Triple parameters
	public static void AddListener<T,U,V>(string eventType, OVRCallback<T, U, V> handler) {
		addListenerImpl(eventType, handler);
	}

	//No parameters
	public static void RemoveListener(string eventType, OVRCallback handler) {
		removeListenerImpl(eventType, handler);
	}	
	
	//Double parameters
	public static void RemoveListener<T, U>(string eventType, OVRCallback<T, U> handler) {
		removeListenerImpl(eventType, handler);
	}
	
	//Triple parameters
	public static void RemoveListener<T, U, V>(string eventType, OVRCallback<T, U, V> handler) {
		removeListenerImpl(eventType, handler);
	}

	static void removeListenerImpl(string eventType, Delegate handler) {
		if(eventTable.ContainsKey(eventType)){
			eventTable[eventType] = Delegate.Remove(eventTable[eventType], handler);
			
			// Dropping the key once its last handler is gone turns later broadcasts of that name
			// into no-ops rather than signature errors.
			if(eventTable[eventType] == null)
				eventTable.Remove(eventType);
		} else {
			// Removing from an unknown name only logs; it doesn't throw.
			Debug.LogError("Attempting to remove a listener for "+eventType+" that was not previously added");
		}
	}
	
	//No parameters
	public static void Broadcast(string eventType) {
		Delegate d;
		if(eventTable.TryGetValue(eventType, out d)){
			OVRCallback callback = d as OVRCallback;
			if(callback != null){
				callback();
			} else {
				throw new Exception (string.Format("Broadcast event \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
			}
		}
	}
	
	//Single parameters
	public static void Broadcast<T>(string eventType, T arg1) {
		Delegate d;
		if(eventTable.TryGetValue(eventType, out d)){
			// The cast yields null, and Broadcast throws, when the stored delegate has another
			// signature.
			OVRCallback<T> callback = d as OVRCallback<T>;
			if(callback != null){
				callback(arg1);
			} else {
				throw new Exception (string.Format("Broadcast event \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
			}
			
		}
	}

	//Double parameters
	public static void Broadcast<T,U>(string eventType, T arg1, U arg2){
		Delegate d;
		if(eventTable.TryGetValue(eventType, out d)){
			OVRCallback<T,U> callback = d as OVRCallback<T,U>;
			if(callback != null){
				callback(arg1, arg2);
			} else {
				throw new Exception (string.Format("Broadcast event \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
			}
			
		}
	}
}
