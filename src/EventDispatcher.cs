using System;
using System.Collections.Generic;

/// <summary>
/// Keeps listeners per event type and calls them in the order they were added. A listener that
/// calls StopPropagation keeps the later listeners of that dispatch from being called.
/// </summary>
public class EventDispatcher
{
	private Dictionary<string, List<Action<BaseEvent>>> listeners = new Dictionary<string, List<Action<BaseEvent>>>();

	/// <summary>
	/// Adding the same listener twice for one type keeps a single entry.
	/// </summary>
	public void AddEventListener(string type, Action<BaseEvent> listener)
	{
		List<Action<BaseEvent>> list;
		if (!listeners.TryGetValue(type, out list))
		{
			list = new List<Action<BaseEvent>>();
			listeners[type] = list;
		}
		if (!list.Contains(listener))
			list.Add(listener);
	}

	public void RemoveEventListener(string type, Action<BaseEvent> listener)
	{
		List<Action<BaseEvent>> list;
		if (listeners.TryGetValue(type, out list))
			list.Remove(listener);
	}

	/// <summary>
	/// The event's target and currentTarget become this dispatcher. Listeners added or removed
	/// during the dispatch take effect from the next one.
	/// </summary>
	public void DispatchEvent(BaseEvent evt)
	{
		evt._target = this;
		evt._currentTarget = this;
		List<Action<BaseEvent>> list;
		if (!listeners.TryGetValue(evt.Type, out list))
			return;
		foreach (Action<BaseEvent> listener in list.ToArray())
		{
			listener(evt);
			if (evt.isPropagationStopped)
				break;
		}
	}
}
