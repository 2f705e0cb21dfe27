/*
 * Routes uint-keyed events to registered observers and is driven by a Motor, which calls onDrived
 * while isActive reports pending work. postEvent queues events in a "next" queue under
 * m_evtQueueLock. Each drive first applies queued attach and detach requests, then handles the
 * "now" queue and swaps the two queues. As a result, an event posted between drives is swapped in
 * by the next drive and handled by the one after. For each key, observers run in registration
 * order until one returns true. Named and global instances live in static fields and use
 * Motor.DefaultMotor.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class EventDispatcher : IMotivated
{
	/// <summary>
	/// A deferred attach (true) or detach (false) request; updateObserverMap applies these in FIFO
	/// order.
	/// </summary>
	private class ObserverPack
	{
		public uint m_eventKey;

		public IEventObserver m_observer;

		public bool m_addOrRemove;

		public ObserverPack(IEventObserver observer, uint eventKey, bool addOrRemove)
		{
			this.m_eventKey = eventKey;
			this.m_observer = observer;
			this.m_addOrRemove = addOrRemove;
		}
	}

	private Motor _motor;

	private Dictionary<uint, ArrayList> m_observerTable = new Dictionary<uint, ArrayList>();

	private Queue m_observersToUpdate = new Queue();

	protected readonly object m_evtQueueLock = new object();

	protected Queue m_eventQueueNow = new Queue();

	protected Queue m_eventQueueNext = new Queue();

	private static EventDispatcher g_dispatcher = null;

	private static Dictionary<string, EventDispatcher> g_dispatcherDic = new Dictionary<string, EventDispatcher>();

	bool IMotivated.isActive()
	{
		// Events still in the "next" queue count as pending, so a batch that was just swapped in
		// keeps the dispatcher active until it is handled.
		return this.m_eventQueueNow.Count != 0 || this.m_eventQueueNext.Count != 0 || this.m_observersToUpdate.Count != 0;
	}

	void IMotivated.onDrived()
	{
		// Observer changes are applied before dispatch, so attach and detach requests made since
		// the last drive already affect this drive's events.
		this.updateObserverMap();
		this.dispatchEvent();
	}

	void IMotivated.onShutdown()
	{
	}

	public EventDispatcher(Motor motor)
	{
		this._motor = motor;
		this._motor.attachMachine(this);
	}

	public EventDispatcher()
	{
		this._motor = Motor.DefaultMotor;
		this._motor.attachMachine(this);
	}

	public static EventDispatcher GlobalDispatcher
	{
		get
		{
			// Created lazily on first access, with no locking, and attached to the default motor.
			if (EventDispatcher.g_dispatcher == null)
			{
				EventDispatcher.g_dispatcher = new EventDispatcher();
			}
			return EventDispatcher.g_dispatcher;
		}
	}

	public static EventDispatcher GetDispatcherByName(string name, bool ifNotExistAutoCreate = true)
	{
		EventDispatcher eventDispatcher = null;
		// When ifNotExistAutoCreate is false, a missing name returns null instead of creating an
		// entry.
		if (!EventDispatcher.g_dispatcherDic.TryGetValue(name, out eventDispatcher) && ifNotExistAutoCreate)
		{
			eventDispatcher = new EventDispatcher();
			EventDispatcher.g_dispatcherDic.Add(name, eventDispatcher);
		}
		return eventDispatcher;
	}

	public static void DestroyDispatcherByName(string name)
	{
		EventDispatcher eventDispatcher = null;
		if (EventDispatcher.g_dispatcherDic.TryGetValue(name, out eventDispatcher))
		{
			EventDispatcher.g_dispatcherDic.Remove(name);
			// Removing the name first means a later GetDispatcherByName with the same name creates
			// a fresh dispatcher; detaching from the motor stops drives of this one.
			eventDispatcher.destroy();
		}
	}

	private void destroy()
	{
		this.m_observerTable.Clear();
		this.m_observersToUpdate.Clear();
		this.m_eventQueueNow.Clear();
		this.m_eventQueueNext.Clear();
		this._motor.detachMachine(this);
	}

	public void postEvent(uint key, object param1 = null, object param2 = null)
	{
		object evtQueueLock = this.m_evtQueueLock;
		System.Threading.Monitor.Enter(evtQueueLock);
		try
		{
			// Takes the same lock dispatchEvent holds, so a post from another thread waits while a
			// batch is being handled.
			this.m_eventQueueNext.Enqueue(new GameEvent(key, param1, param2));
		}
		finally
		{
			System.Threading.Monitor.Exit(evtQueueLock);
		}
	}

	public void postEventImmediately(uint key, object param1 = null, object param2 = null)
	{
		object evtQueueLock = this.m_evtQueueLock;
		System.Threading.Monitor.Enter(evtQueueLock);
		try
		{
			// Handlers run synchronously on the caller's thread while the queue lock is held. A
			// handler that posts again re-enters the lock, because Monitor is reentrant, and its
			// event goes to the "next" queue.
			this.triggerEvent(key, param1, param2);
		}
		finally
		{
			System.Threading.Monitor.Exit(evtQueueLock);
		}
	}

	public void attachObserver(IEventObserver observer, uint eventKey, bool immediately = false)
	{
		// Key 0 and null observers are ignored.
		if (observer == null || eventKey == 0u)
		{
			return;
		}
		if (immediately)
		{
			// The immediate path changes m_observerTable without any lock; triggerEvent also reads
			// this table during dispatch.
			if (!this.m_observerTable.ContainsKey(eventKey))
			{
				this.m_observerTable.Add(eventKey, new ArrayList());
			}
			ArrayList arrayList = this.m_observerTable[eventKey];
			// Duplicates are ignored, so each observer appears at most once per key.
			if (arrayList.Contains(observer))
			{
				return;
			}
			arrayList.Add(observer);
		}
		else
		{
			// The deferred path locks the request queue itself, so requests from other threads are
			// ordered with the drain in updateObserverMap.
			Queue observersToUpdate = this.m_observersToUpdate;
			System.Threading.Monitor.Enter(observersToUpdate);
			try
			{
				this.m_observersToUpdate.Enqueue(new EventDispatcher.ObserverPack(observer, eventKey, true));
			}
			finally
			{
				System.Threading.Monitor.Exit(observersToUpdate);
			}
		}
	}

	public void attachObserverImmediately(IEventObserver observer, uint eventKey)
	{
		this.attachObserver(observer, eventKey, true);
	}

	public void detachObserver(IEventObserver observer, uint eventKey, bool immediately)
	{
		if (eventKey == 0u)
		{
			return;
		}
		if (immediately)
		{
			if (!this.m_observerTable.ContainsKey(eventKey))
			{
				return;
			}
			ArrayList arrayList = this.m_observerTable[eventKey];
			if (!arrayList.Contains(observer))
			{
				return;
			}
			arrayList.Remove(observer);
		}
		else
		{
			Queue observersToUpdate = this.m_observersToUpdate;
			System.Threading.Monitor.Enter(observersToUpdate);
			try
			{
				this.m_observersToUpdate.Enqueue(new EventDispatcher.ObserverPack(observer, eventKey, false));
			}
			finally
			{
				System.Threading.Monitor.Exit(observersToUpdate);
			}
		}
	}

	public void detachObserverImmediately(IEventObserver observer, uint eventKey)
	{
		this.detachObserver(observer, eventKey, true);
	}

	/// <summary>
	/// Swapping instead of copying reuses the now-empty "now" queue as the new "next" queue.
	/// </summary>
	private void swapEventQueue()
	{
		Queue eventQueueNow = this.m_eventQueueNow;
		this.m_eventQueueNow = this.m_eventQueueNext;
		this.m_eventQueueNext = eventQueueNow;
	}

	private void updateObserverMap()
	{
		Queue observersToUpdate = this.m_observersToUpdate;
		System.Threading.Monitor.Enter(observersToUpdate);
		try
		{
			while (this.m_observersToUpdate.Count != 0)
			{
				// Each request is replayed through the immediate path, so the duplicate and
				// missing checks still apply. For example, a queued attach of A followed by a
				// detach of A for the same key leaves A unregistered.
				EventDispatcher.ObserverPack observerPack = this.m_observersToUpdate.Dequeue() as EventDispatcher.ObserverPack;
				if (observerPack.m_addOrRemove)
				{
					this.attachObserverImmediately(observerPack.m_observer, observerPack.m_eventKey);
				}
				else
				{
					this.detachObserverImmediately(observerPack.m_observer, observerPack.m_eventKey);
				}
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(observersToUpdate);
		}
	}

	protected bool triggerEvent(uint key, object param1, object param2)
	{
		if (!this.m_observerTable.ContainsKey(key))
		{
			return false;
		}
		ArrayList arrayList = this.m_observerTable[key];
		// Null entries are removed in place, and i is decremented so the element that shifts into
		// slot i is not skipped.
		for (int i = 0; i < arrayList.Count; i++)
		{
			IEventObserver eventObserver = (IEventObserver)arrayList[i];
			if (eventObserver == null)
			{
				arrayList.RemoveAt(i);
				i--;
			}
			else if (eventObserver.HandleEvent(key, param1, param2))
			{
				// A true return consumes the event: later observers for that key are not called.
				return true;
			}
		}
		return false;
	}

	protected bool triggerEvent(IEvent evt)
	{
		// Queue items that are not IEvent become null through the as-cast in dispatchEvent and are
		// skipped here.
		return evt != null && this.triggerEvent(evt.GetKey(), evt.GetParam1(), evt.GetParam2());
	}

	protected void dispatchEvent()
	{
		object evtQueueLock = this.m_evtQueueLock;
		System.Threading.Monitor.Enter(evtQueueLock);
		try
		{
			// Only the "now" queue is drained; events posted by handlers during this loop go to
			// "next" and wait for a later drive.
			while (this.m_eventQueueNow.Count > 0)
			{
				IEvent evt = this.m_eventQueueNow.Dequeue() as IEvent;
				this.triggerEvent(evt);
			}
			this.swapEventQueue();
		}
		finally
		{
			System.Threading.Monitor.Exit(evtQueueLock);
		}
	}
}
