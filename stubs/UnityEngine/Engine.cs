// Stand-in for the engine's player loop, driven by the host (the example or a test): it loads the
// built scene, runs frames of 1/60 s and hands on input, pauses and quitting. Not part of the
// engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public int resumeFrame;
			public float resumeTime;
		}

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		public const float FrameTime = 1f / 60f;
		const float FixedTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static bool loaded;
		static float fixedTime;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// True once the game called Application.Quit.
		/// </summary>
		public static bool HasQuit { get; internal set; }

		/// <summary>
		/// Unloads the scene and starts a new, empty one at time 0, with the stand-ins' own state
		/// cleared.
		/// </summary>
		public static void Reset()
		{
			Unload();
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			Time.time = Time.realtimeSinceStartup = fixedTime = 0f;
			Time.deltaTime = FrameTime;
			Time.frameCount = 0;
			HasQuit = false;
			Input.Clear();
			GUI.matrix = new Matrix4x4();
			GUI.Drawn.Clear();
			UnityEngine.Advertisements.Advertisement.Reset();
			AdColony.Reset();
			StartApp.StartAppWrapper.Reset();
			NativeX.UnityPlugin.NativeXPlugin.Reset();
			TapjoyUnity.Tapjoy.Reset();
			Supersonic.Reset();
		}

		/// <summary>
		/// Keeps a built object out of the scene, as a prefab that Instantiate copies.
		/// </summary>
		public static void Prefab(GameObject go)
		{
			objects.Remove(go);
		}

		/// <summary>
		/// Awake and OnEnable for every active object built so far, in the order they were made.
		/// </summary>
		public static void Load()
		{
			loaded = true;
			ForEachActive(Enable);
		}

		/// <summary>
		/// OnDisable on every active object, as unloading the scene or quitting does.
		/// </summary>
		public static void Unload()
		{
			if (!loaded)
			{
				return;
			}
			ForEachActive(Disable);
			loaded = false;
		}

		public static void Frame()
		{
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			Time.realtimeSinceStartup += FrameTime;
			Time.frameCount++;
			ForEachRunning(component => {
				if (!component.started)
				{
					component.started = true;
					Call(component, "Start");
				}
			}, false);
			while (loaded && Due(fixedTime + FixedTime))
			{
				fixedTime += FixedTime;
				ForEachRunning(component => Call(component, "FixedUpdate"), true);
			}
			ForEachRunning(component => Call(component, "Update"), true);
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.resumeFrame <= Time.frameCount && Due(coroutine.resumeTime) && coroutines.Remove(coroutine) && Step(coroutine))
				{
					coroutines.Add(coroutine);
				}
			}
			foreach (Invocation invocation in invokes.ToArray())
			{
				if (Due(invocation.due) && invokes.Remove(invocation) && invocation.owner)
				{
					Call(invocation.owner, invocation.method);
				}
			}
			GUI.Drawn.Clear();
			ForEachRunning(component => Call(component, "OnGUI"), true);
			foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray())
			{
				if (Due(entry.Value) && destroyQueue.Remove(entry))
				{
					DestroyNow(entry.Key);
				}
			}
			Input.Clear();
		}

		/// <summary>
		/// Runs frames for the given seconds of game time.
		/// </summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && loaded; i++)
			{
				Frame();
			}
		}

		/// <summary>
		/// The mouse goes down at the pixel (origin bottom left) for one frame.
		/// </summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.mouseDown = true;
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.keysDown.Add(key);
			Frame();
		}

		/// <summary>
		/// The app goes to the background for the given seconds: game time stands still, real time
		/// runs on.
		/// </summary>
		public static void Pause(float seconds)
		{
			Broadcast("OnApplicationPause", true);
			Time.realtimeSinceStartup += seconds;
			Broadcast("OnApplicationPause", false);
		}

		static void Broadcast(string method, object argument)
		{
			ForEachActive(component => Call(component, method, argument));
		}

		/// <summary>
		/// Each component whose object is active when its turn comes.
		/// </summary>
		static void ForEachActive(Action<Component> action)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component component in go.components.ToArray())
				{
					if (go.activeInHierarchy)
					{
						action(component);
					}
				}
			}
		}

		static void ForEachRunning(Action<Component> action, bool startedOnly)
		{
			ForEachActive(component => {
				if (loaded && component.awoken && component && IsEnabled(component) && (component.started || !startedOnly))
				{
					action(component);
				}
			});
		}

		static bool IsEnabled(Component component)
		{
			return !(component is Behaviour) || ((Behaviour)component).enabled;
		}

		/// <summary>
		/// Whether a time has come, allowing for the rounding of summed frame times.
		/// </summary>
		static bool Due(float time)
		{
			return time <= Time.time + 0.0001f;
		}

		internal static void Enable(Component component)
		{
			if (!component.awoken)
			{
				component.awoken = true;
				Call(component, "Awake");
			}
			if (IsEnabled(component))
			{
				Call(component, "OnEnable");
			}
		}

		internal static void Disable(Component component)
		{
			if (component.awoken && IsEnabled(component))
			{
				Call(component, "OnDisable");
			}
			coroutines.RemoveAll(coroutine => coroutine.owner == (object)component);
		}

		static void DestroyNow(Object obj)
		{
			if (!obj)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy && loaded)
				{
					foreach (Component component in go.components.ToArray())
					{
						Disable(component);
					}
				}
				foreach (Component component in go.components)
				{
					component.destroyed = true;
				}
				objects.Remove(go);
			}
			else
			{
				Component component = (Component)obj;
				if (component.gameObject.activeInHierarchy && loaded)
				{
					Disable(component);
				}
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// Resumes a coroutine up to its next yield; false when it has ended.
		/// </summary>
		internal static bool Step(Coroutine coroutine)
		{
			try
			{
				if (!coroutine.routine.MoveNext())
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
				return false;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeFrame = Time.frameCount + 1;
			coroutine.resumeTime = wait == null ? 0f : Time.time + wait.seconds;
			return true;
		}

		/// <summary>
		/// Calls a script's message method by name, public or not, where it has one; an exception is
		/// printed as an error and the loop goes on.
		/// </summary>
		internal static void Call(Component component, string name, params object[] arguments)
		{
			Type type = component.GetType();
			string key = type.FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name && m.GetParameters().Length == arguments.Length);
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(component, arguments);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
			}
		}
	}
}
