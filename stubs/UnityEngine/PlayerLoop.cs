// Stands in for the Unity engine's player loop: the scenes in build order, the frames and the
// coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static List<GameObject> objects = new List<GameObject>();
		public static int loadedLevel = -1;
		internal static int pending = -1;
		static List<IEnumerator> nextFrame = new List<IEnumerator>();
		static List<IEnumerator> endOfFrame = new List<IEnumerator>();

		public static void Register(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>
		/// Runs one frame; a level asked for during it is loaded at its end, and then true is returned.
		/// </summary>
		public static bool Frame()
		{
			List<IEnumerator> due = nextFrame;
			nextFrame = new List<IEnumerator>();
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				Call(behaviour, "Update");
			due.ForEach(Step);
			List<IEnumerator> end = endOfFrame;
			endOfFrame = new List<IEnumerator>();
			end.ForEach(Step);
			Input.Hold(KeyCode.None);
			if (pending < 0)
				return false;
			objects.Clear();
			nextFrame.Clear();
			endOfFrame.Clear();
			loadedLevel = pending;
			pending = -1;
			scenes[loadedLevel].Value();
			return true;
		}

		internal static void Step(IEnumerator routine)
		{
			// Anything yielded other than WaitForEndOfFrame, such as a nested routine or a wait
			// for seconds, resumes on the next frame here, whereas Unity waits for that routine or
			// those seconds.
			if (routine.MoveNext())
				(routine.Current is WaitForEndOfFrame ? endOfFrame : nextFrame).Add(routine);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components)
				.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			behaviour.GetType().GetMethod(method, flags)?.Invoke(behaviour, null);
		}
	}

	public class WaitForEndOfFrame { }
}
