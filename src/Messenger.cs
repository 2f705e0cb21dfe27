/*
 * Keeps one combined delegate per event name. A listener whose delegate type differs from the one
 * already stored is logged and dropped, so all listeners of a name share one signature, and
 * removing the last listener deletes the name. A broadcast calls the stored delegate only when it
 * is of the callback type its arguments give.
 */
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
public delegate void Callback<T, U, V, X>(T arg1, U arg2, V arg3, X arg4);

/// <summary>
/// Typed event bus: listeners are kept per event name, and a broadcast calls those whose
/// argument types match.
/// </summary>
public static class Messenger
{
	private static readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	private static void Add(string eventType, Delegate handler)
	{
		Delegate d;
		eventTable.TryGetValue(eventType, out d);
		if (d != null && d.GetType() != handler.GetType())
		{
			LOGHelper.LogError("Messenger: listener of another type for ", eventType);
			return;
		}
		// Combine with a null d returns handler itself, so the first listener needs no special
		// case; the same handler added twice is called twice.
		eventTable[eventType] = Delegate.Combine(d, handler);
	}

	private static void Remove(string eventType, Delegate handler)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
		{
			// Delegate.Remove drops only the last matching entry, so a handler added twice stays
			// once.
			d = Delegate.Remove(d, handler);
			if (d == null)
			{
				eventTable.Remove(eventType);
			}
			else
			{
				eventTable[eventType] = d;
			}
		}
	}

	private static T Get<T>(string eventType) where T : class
	{
		Delegate d;
		eventTable.TryGetValue(eventType, out d);
		// The as cast yields null when the stored delegate is of another type, so Broadcast<int>
		// on a name holding Callback<string> calls nothing.
		return d as T;
	}

	public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
	public static void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
	public static void AddListener<T, U>(string eventType, Callback<T, U> handler) { Add(eventType, handler); }
	public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Add(eventType, handler); }
	public static void AddListener<T, U, V, X>(string eventType, Callback<T, U, V, X> handler) { Add(eventType, handler); }

	public static void RemoveListener(string eventType, Callback handler) { Remove(eventType, handler); }
	public static void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }
	public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler) { Remove(eventType, handler); }
	public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Remove(eventType, handler); }

	public static void Broadcast(string eventType)
	{
		Callback cb = Get<Callback>(eventType);
		if (cb != null) cb();
	}

	public static void Broadcast<T>(string eventType, T arg1)
	{
		Callback<T> cb = Get<Callback<T>>(eventType);
		// A listener that adds or removes itself during this call does not change it, since the
		// fetched delegate is immutable.
		if (cb != null) cb(arg1);
	}

	public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
	{
		Callback<T, U> cb = Get<Callback<T, U>>(eventType);
		if (cb != null) cb(arg1, arg2);
	}

	public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
	{
		Callback<T, U, V> cb = Get<Callback<T, U, V>>(eventType);
		if (cb != null) cb(arg1, arg2, arg3);
	}

	public static void Broadcast<T, U, V, X>(string eventType, T arg1, U arg2, V arg3, X arg4)
	{
		Callback<T, U, V, X> cb = Get<Callback<T, U, V, X>>(eventType);
		if (cb != null) cb(arg1, arg2, arg3, arg4);
	}
}
