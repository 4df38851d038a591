// Replacement for the plug-in's event dispatcher: listeners kept per event name, called on dispatch.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE {
	public class EventDispatcher : MonoBehaviour {
		private readonly Dictionary<string, List<Action>> listeners = new Dictionary<string, List<Action>>();

		public void addEventListener(string eventName, Action handler) {
			if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Action>();
			listeners[eventName].Add(handler);
		}

		public void dispatch(string eventName) {
			if (!listeners.ContainsKey(eventName)) return;
			foreach (Action handler in listeners[eventName].ToArray()) handler();
		}
	}
}
