// Stand-in for Unity's player loop (not Unity API): runs the frames, loads scenes through the
// start's scene builder, finds any object of the scene and resets all engine state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame is exactly 0.02 s of real time, scaled by timeScale, unlike Unity, where
		/// frame time varies from frame to frame.
		/// </summary>
		public const float Step = 0.02f;
		const double Epsilon = 1e-6;
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Builds scene N's objects and returns the scene's name.</summary>
		public static Func<int, string> SceneBuilder;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Coroutine> invokes = new List<Coroutine>();
		internal static double time, realtime;
		internal static int frame, pendingLevel = -1;

		public static void Reset()
		{
			Clear();
			time = realtime = 0;
			frame = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			RenderSettings.ambientLight = new Color(0, 0, 0, 1);
			PlayerPrefs.ints.Clear();
			Advertisements.Advertisement.initialized = false;
		}

		public static void Load(int level)
		{
			Clear();
			Application.loadedLevel = level;
			Application.loadedLevelName = SceneBuilder(level);
		}

		static void Clear()
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingLevel = -1;
		}

		public static GameObject Find(string name) { return objects.Find(o => o.name == name); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
		}

		static void Frame()
		{
			frame++;
			realtime += Step;
			Time.deltaTime = Step * Time.timeScale;
			time += Time.deltaTime;

			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy) live.AddRange(o.GetComponents<Behaviour>());
			foreach (Behaviour b in live) {
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (Behaviour b in live)
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");

			foreach (Coroutine i in invokes.ToArray()) {
				if (i.frame < frame && time >= i.until - Epsilon) {
					invokes.Remove(i);
					Call(i.owner, i.method);
				}
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (coroutines.Contains(c) && c.frame < frame && (c.realtime ? realtime : time) >= c.until - Epsilon)
					Advance(c);
			}

			if (pendingLevel >= 0) Load(pendingLevel);
		}

		/// <summary>Runs a coroutine up to its next yield and notes when it may go on.</summary>
		internal static void Advance(Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Debug.Log(e);
				more = false;
			}
			if (!more) {
				coroutines.Remove(c);
				return;
			}
			object wait = c.routine.Current;
			c.frame = frame;
			c.realtime = wait is WaitForSecondsRealtime;
			if (wait is WaitForSeconds w) c.until = time + w.seconds;
			else if (wait is WaitForSecondsRealtime r) c.until = realtime + r.seconds;
			else c.until = time;
		}

		internal static bool Has(object target, string method) { return target.GetType().GetMethod(method, Methods) != null; }

		/// <summary>Calls a method by name, private ones too, as Unity's messages do; an error is logged.</summary>
		internal static object Call(object target, string method, object value = null)
		{
			MethodInfo m = target.GetType().GetMethod(method, Methods);
			if (m == null) return null;
			ParameterInfo[] parameters = m.GetParameters();
			object[] args = null;
			if (parameters.Length == 1) {
				Type type = parameters[0].ParameterType;
				args = new[] { value is IConvertible && type.IsPrimitive ? Convert.ChangeType(value, type) : value };
			}
			try {
				return m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
				return null;
			}
		}
	}
}
