/*
 * A type-keyed event bus. AddListener folds a delegate into the multicast stored for T, and Raise
 * looks up the event's exact runtime type, so a listener added for a base type such as GameEvent
 * does not hear subclass events. Removing the last listener leaves a null entry, which Raise
 * skips. The single instance is found in the scene or created on "_Events" at first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The event bus. Listeners are kept by event type, and Raise calls those of the event's own type.
/// </summary>
public class Events : MonoBehaviour, IEvents {
	public delegate void EventDelegate<T>(T e) where T : GameEvent;

	private readonly Dictionary<Type, Delegate> delegates = new Dictionary<Type, Delegate>();

	private static Events _instance;

	public static Events instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Events)) as Events;
				if (_instance == null)
				{
					var obj = new GameObject("_Events");
					_instance = obj.AddComponent<Events>();
				}
			}
			return _instance;
		}
	}

	public void AddListener<T>(EventDelegate<T> del) where T : GameEvent {
		Delegate existing;
		delegates.TryGetValue(typeof(T), out existing);
		// Delegate.Combine with a null existing value returns del itself, so the first listener
		// needs no special case.
		delegates[typeof(T)] = Delegate.Combine(existing, del);
	}

	public void RemoveListener<T>(EventDelegate<T> del) where T : GameEvent {
		Delegate existing;
		if(delegates.TryGetValue(typeof(T), out existing)) {
			delegates[typeof(T)] = Delegate.Remove(existing, del);
		}
	}

	public void Raise(GameEvent e) {
		Delegate listeners;
		if(delegates.TryGetValue(e.GetType(), out listeners) && listeners != null) {
			listeners.DynamicInvoke(e);
		}
	}
}
