// Stan's Android Native plugin, event part (UnionAssets.FLE): working replacement of its small
// event dispatcher; events are dispatched by name to the listeners added for that name.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE {
	public delegate void EventHandlerFunction();
	public delegate void DataEventHandlerFunction(CEvent e);

	public interface IDispatcher {
	}

	public class CEvent {
		public CEvent(string name, object data, IDispatcher dispatcher) {
			this.name = name;
			this.data = data;
			this.dispatcher = dispatcher;
		}

		public string name { get; private set; }
		public object data { get; private set; }
		public IDispatcher dispatcher { get; private set; }
	}

	public class EventDispatcher : MonoBehaviour, IDispatcher {
		readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

		public void addEventListener(string eventName, EventHandlerFunction handler) { Add(eventName, handler); }
		public void addEventListener(string eventName, DataEventHandlerFunction handler) { Add(eventName, handler); }
		public void removeEventListener(string eventName, EventHandlerFunction handler) { Remove(eventName, handler); }
		public void removeEventListener(string eventName, DataEventHandlerFunction handler) { Remove(eventName, handler); }

		public void dispatch(string eventName, object data = null) {
			List<Delegate> list;
			if (!listeners.TryGetValue(eventName, out list)) return;
			var e = new CEvent(eventName, data, this);
			foreach (var handler in list.ToArray()) {
				if (handler is EventHandlerFunction f) f(); else ((DataEventHandlerFunction)handler)(e);
			}
		}

		void Add(string eventName, Delegate handler) {
			List<Delegate> list;
			if (!listeners.TryGetValue(eventName, out list)) listeners[eventName] = list = new List<Delegate>();
			list.Add(handler);
		}

		void Remove(string eventName, Delegate handler) {
			List<Delegate> list;
			if (listeners.TryGetValue(eventName, out list)) list.Remove(handler);
		}
	}
}
