// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. Engine: the host's handle (frames, pause, resources, prefabs) and the scene, lifecycle and coroutine runtime.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public int frame;
		}

		sealed class PendingDestroy
		{
			public Object target;
			public float due;
		}

		sealed class Transition
		{
			public string next;
			public float after;
		}

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<PendingDestroy> destroyQueue = new List<PendingDestroy>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Transition> transitions = new Dictionary<string, Transition>();
		static readonly Dictionary<string, int> levelIndices = new Dictionary<string, int>();
		static string requestedLevel;

		internal static float time;
		internal static float deltaTime;
		internal static float unscaledTime;
		internal static float timeScale = 1f;
		internal static int frameCount;
		internal static int screenWidth = 1080;
		internal static int screenHeight = 1920;
		internal static float screenDpi = 480f;

		static System.Threading.Thread mainThread;

		/// <summary>False on another thread than the host's (a finalizer), where Unity's API may not be used.</summary>
		internal static bool OnMainThread { get { return mainThread == null || mainThread == System.Threading.Thread.CurrentThread; } }

		/// <summary>Called for every MonoBehaviour right before its Awake (the attribute loader registers here).</summary>
		public static Action<MonoBehaviour> BeforeAwake;

		/// <summary>Called by a LoadLevel after the old scene is gone, before OnLevelWasLoaded: the host builds the new scene's objects here.</summary>
		public static Action<string> LevelLoading;

		/// <summary>Exceptions thrown by messages and coroutines: logged and the frame goes on, as in Unity; kept here for the host.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>URLs passed to Application.OpenURL.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>False silences Debug.Log*.</summary>
		public static bool Logging = true;

		/// <summary>What Input.mousePosition returns.</summary>
		public static Vector3 MousePosition;

		/// <summary>A tap on the immediate-mode GUI (GUI coordinates, from the top left): GUI.Button containing it answers true in the next frame's OnGUI.</summary>
		public static Vector2? GuiClick;

		/// <summary>Simulated time in seconds (Time.time).</summary>
		public static float Time { get { return time; } }

		/// <summary>The current scene's name (Application.loadedLevelName).</summary>
		public static string LoadedLevel { get; set; } = "";

		/// <summary>The scene an Application.LoadLevel asked for, loaded at the end of the frame; null if none.</summary>
		public static string RequestedLevel { get { return requestedLevel; } }

		public static void SetScreen(int width, int height, float dpi)
		{
			screenWidth = width;
			screenHeight = height;
			screenDpi = dpi;
		}

		public static void SeedRandom(int seed)
		{
			Random.generator = new System.Random(seed);
		}

		/// <summary>As an animator controller would: an Animator in state `state` goes to `next` after `afterSeconds`.</summary>
		public static void AddAnimatorTransition(string state, string next, float afterSeconds = 0f)
		{
			transitions[state] = new Transition { next = next, after = afterSeconds };
		}

		internal static string NextAnimatorState(string state, float elapsed)
		{
			Transition t;
			if (state != null && transitions.TryGetValue(state, out t) && elapsed >= t.after)
			{
				return t.next;
			}
			return null;
		}

		/// <summary>Puts an asset (e.g. a prefab from CreatePrefab) where Resources.Load finds it.</summary>
		public static void AddResource(string path, Object asset)
		{
			resources[path] = asset;
		}

		internal static IEnumerable<KeyValuePair<string, Object>> Resources { get { return resources; } }

		/// <summary>A GameObject outside the scene: no lifecycle for it or its children, not found by searches; Instantiate makes live copies.</summary>
		public static GameObject CreatePrefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>Destroys everything and clears resources, time, PlayerPrefs cache, level and hooks set by the host (BeforeAwake stays).</summary>
		public static void Reset()
		{
			mainThread = System.Threading.Thread.CurrentThread;
			for (int round = 0; round < 10 && scene.Count > 0; round++)
			{
				foreach (var go in SceneSnapshot())
				{
					if ((object)go.transform.parent == null)
					{
						DestroyNow(go);
					}
				}
			}
			foreach (var go in scene)
			{
				go.destroyed = true;
			}
			scene.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invocations.Clear();
			destroyQueue.Clear();
			resources.Clear();
			transitions.Clear();
			levelIndices.Clear();
			UnityEngine.Resources.ClearCache();
			PlayerPrefs.ClearCache();
			Advertisements.Advertisement.ResetState();
			requestedLevel = null;
			LoadedLevel = "";
			LevelLoading = null;
			time = deltaTime = unscaledTime = 0f;
			timeScale = 1f;
			frameCount = 0;
			Exceptions.Clear();
			OpenedUrls.Clear();
			MousePosition = Vector3.zero;
			GuiClick = null;
			screenWidth = 1080;
			screenHeight = 1920;
			screenDpi = 480f;
			Random.generator = new System.Random();
		}

		/// <summary>One frame: Start, FixedUpdate, Update, engine components, Invoke, coroutines, LateUpdate, OnGUI, end of frame.</summary>
		public static void Step(float deltaTime = 1f / 60f)
		{
			mainThread = System.Threading.Thread.CurrentThread;
			frameCount++;
			// Unlike Unity, this stub does not cap deltaTime at Time.maximumDeltaTime, so a long
			// step passes its whole length, times timeScale, into one frame.
			Engine.deltaTime = deltaTime * timeScale;
			time += Engine.deltaTime;
			unscaledTime += deltaTime;

			RunStarts();
			// FixedUpdate runs exactly once per Step whatever the step length. Unity runs it once
			// per fixed timestep, which can be zero, one or several times per frame.
			SendToStarted("FixedUpdate");
			SendToStarted("Update");
			foreach (var go in SceneSnapshot())
			{
				if (!go.IsLive)
				{
					continue;
				}
				foreach (var c in go.components.ToArray())
				{
					var b = c as Behaviour;
					if (!c.destroyed && ((object)b == null || b.enabled))
					{
						c.Tick(Engine.deltaTime);
					}
				}
			}
			RunInvocations();
			RunCoroutines(false);
			SendToStarted("LateUpdate");
			SendToStarted("OnGUI");
			GuiClick = null;
			RunCoroutines(true);
			RunDestroys();
			if (requestedLevel != null)
			{
				LoadRequestedLevel();
			}
		}

		public static void StepSeconds(float seconds, float dt = 1f / 60f)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / dt - 1e-4));
			for (int i = 0; i < frames; i++)
			{
				Step(dt);
			}
		}

		/// <summary>Sends OnApplicationPause(paused) to every active behaviour.</summary>
		public static void Pause(bool paused)
		{
			foreach (var mb in behaviours.ToArray())
			{
				if (IsRunning(mb))
				{
					Messages.Send(mb, "OnApplicationPause", paused);
				}
			}
		}

		// ---- scene ----

		internal static void Register(GameObject go)
		{
			if (!scene.Contains(go))
			{
				scene.Add(go);
			}
		}

		internal static GameObject[] SceneSnapshot()
		{
			return scene.ToArray();
		}

		static List<GameObject> Subtree(GameObject root)
		{
			var list = new List<GameObject>();
			var stack = new Stack<GameObject>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				var go = stack.Pop();
				list.Add(go);
				var children = go.m_Transform.m_Children;
				for (int i = children.Count - 1; i >= 0; i--)
				{
					stack.Push(children[i].m_GameObject);
				}
			}
			return list;
		}

		internal static void SetInScene(GameObject root, bool inScene)
		{
			foreach (var go in Subtree(root))
			{
				go.inScene = inScene;
				if (inScene)
				{
					Register(go);
				}
				else
				{
					scene.Remove(go);
				}
			}
		}

		/// <summary>Runs a change to activation or parenting, then Awake/OnEnable or OnDisable for what became live or not.</summary>
		internal static void ChangeHierarchy(GameObject root, Action change)
		{
			var objects = Subtree(root);
			var wasLive = new bool[objects.Count];
			for (int i = 0; i < objects.Count; i++)
			{
				wasLive[i] = objects[i].IsLive;
			}
			change();
			for (int i = 0; i < objects.Count; i++)
			{
				var go = objects[i];
				bool live = go.IsLive;
				if (live && !wasLive[i])
				{
					ActivateObject(go);
				}
				else if (!live && wasLive[i])
				{
					DeactivateObject(go);
				}
			}
		}

		internal static void ActivateObject(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if ((object)mb != null && !mb.destroyed && go.IsLive)
				{
					ActivateBehaviour(mb);
				}
			}
		}

		static void DeactivateObject(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if ((object)mb == null)
				{
					continue;
				}
				StopCoroutines(mb, co => true);
				if (mb.onEnableCalled)
				{
					mb.onEnableCalled = false;
					Messages.Send(mb, "OnDisable");
				}
			}
		}

		/// <summary>Awake (after BeforeAwake) the first time, then OnEnable if enabled.</summary>
		internal static void ActivateBehaviour(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				behaviours.Add(mb);
				if (BeforeAwake != null)
				{
					try
					{
						BeforeAwake(mb);
					}
					catch (Exception e)
					{
						ReportException(e);
					}
				}
				Messages.Send(mb, "Awake");
			}
			if (mb.enabled && !mb.onEnableCalled && !mb.destroyed && mb.gameObject.IsLive)
			{
				mb.onEnableCalled = true;
				Messages.Send(mb, "OnEnable");
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!mb.awoken || mb.destroyed || !mb.gameObject.IsLive)
			{
				return;
			}
			if (mb.enabled && !mb.onEnableCalled)
			{
				mb.onEnableCalled = true;
				Messages.Send(mb, "OnEnable");
			}
			else if (!mb.enabled && mb.onEnableCalled)
			{
				mb.onEnableCalled = false;
				Messages.Send(mb, "OnDisable");
			}
		}

		static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.IsLive;
		}

		static void RunStarts()
		{
			for (int round = 0; round < 100; round++)
			{
				bool any = false;
				foreach (var mb in behaviours.ToArray())
				{
					if (mb.started || !IsRunning(mb))
					{
						continue;
					}
					any = true;
					mb.started = true;
					var routine = Messages.Send(mb, "Start") as IEnumerator;
					if (routine != null)
					{
						StartCoroutine(mb, routine, "Start");
					}
				}
				if (!any)
				{
					return;
				}
			}
		}

		static void SendToStarted(string message)
		{
			foreach (var mb in behaviours.ToArray())
			{
				if (mb.started && IsRunning(mb) && Messages.Has(mb, message))
				{
					Messages.Send(mb, message);
				}
			}
		}

		// ---- search ----

		internal static List<Object> FindObjects(Type type, bool firstOnly)
		{
			var found = new List<Object>();
			bool wantObject = typeof(GameObject).IsAssignableFrom(type);
			foreach (var go in SceneSnapshot())
			{
				if (go.destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				if (wantObject)
				{
					found.Add(go);
				}
				else
				{
					foreach (var c in go.components)
					{
						if (!c.destroyed && type.IsInstanceOfType(c))
						{
							found.Add(c);
						}
					}
				}
				if (firstOnly && found.Count > 0)
				{
					break;
				}
			}
			return found;
		}

		internal static GameObject FindGameObject(string path)
		{
			bool fromRoot = path.StartsWith("/");
			var parts = path.Trim('/').Split('/');
			foreach (var go in SceneSnapshot())
			{
				if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1])
				{
					continue;
				}
				var t = go.m_Transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0; i--)
				{
					t = t.m_Parent;
					if ((object)t == null || t.name != parts[i])
					{
						match = false;
						break;
					}
				}
				if (match && (!fromRoot || (object)t.m_Parent == null))
				{
					return go;
				}
			}
			return null;
		}

		// ---- destroy ----

		internal static void RequestDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new PendingDestroy { target = obj, due = time + delay });
		}

		static void RunDestroys()
		{
			foreach (var pending in destroyQueue.ToArray())
			{
				if (pending.due <= time + 1e-6f)
				{
					destroyQueue.Remove(pending);
					DestroyNow(pending.target);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed)
			{
				return;
			}
			var go = obj as GameObject;
			if ((object)go != null)
			{
				var objects = Subtree(go);
				foreach (var o in objects)
				{
					if (o.IsLive)
					{
						DeactivateObject(o);
					}
				}
				foreach (var o in objects)
				{
					foreach (var c in o.components.ToArray())
					{
						var mb = c as MonoBehaviour;
						if ((object)mb != null && mb.awoken && !mb.destroyed)
						{
							Messages.Send(mb, "OnDestroy");
						}
					}
				}
				var parent = go.m_Transform.m_Parent;
				if ((object)parent != null)
				{
					parent.m_Children.Remove(go.m_Transform);
				}
				foreach (var o in objects)
				{
					foreach (var c in o.components)
					{
						ForgetComponent(c);
					}
					o.destroyed = true;
					scene.Remove(o);
				}
				return;
			}
			var comp = obj as Component;
			if ((object)comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Destroying the transform component is not permitted.");
					return;
				}
				var mb = comp as MonoBehaviour;
				if ((object)mb != null)
				{
					StopCoroutines(mb, co => true);
					if (mb.onEnableCalled)
					{
						mb.onEnableCalled = false;
						Messages.Send(mb, "OnDisable");
					}
					if (mb.awoken)
					{
						Messages.Send(mb, "OnDestroy");
					}
				}
				if ((object)comp.m_GameObject != null)
				{
					comp.m_GameObject.components.Remove(comp);
				}
				ForgetComponent(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void ForgetComponent(Component c)
		{
			c.destroyed = true;
			var mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				behaviours.Remove(mb);
				coroutines.RemoveAll(co => ReferenceEquals(co.owner, mb));
				invocations.RemoveAll(inv => ReferenceEquals(inv.owner, mb));
			}
		}

		// ---- levels ----

		internal static void RequestLevel(string name)
		{
			requestedLevel = name;
		}

		static void LoadRequestedLevel()
		{
			var name = requestedLevel;
			requestedLevel = null;
			foreach (var go in SceneSnapshot())
			{
				if (!go.destroyed && (object)go.m_Transform.m_Parent == null && !go.keepOnLoad)
				{
					DestroyNow(go);
				}
			}
			// In this stub a level's index is the order in which it was first loaded since Reset
			// (0, 1, 2 …). In Unity, OnLevelWasLoaded receives the scene's build index.
			int index;
			if (!levelIndices.TryGetValue(name, out index))
			{
				index = levelIndices.Count;
				levelIndices[name] = index;
			}
			LoadedLevel = name;
			if (LevelLoading != null)
			{
				try
				{
					LevelLoading(name);
				}
				catch (Exception e)
				{
					ReportException(e);
				}
			}
			foreach (var mb in behaviours.ToArray())
			{
				if (IsRunning(mb))
				{
					Messages.Send(mb, "OnLevelWasLoaded", index);
				}
			}
		}

		// ---- invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			invocations.Add(new Invocation { owner = owner, method = method, due = time + delay, frame = frameCount });
		}

		static void RunInvocations()
		{
			foreach (var inv in invocations.ToArray())
			{
				if (inv.due <= time + 1e-6f && inv.frame < frameCount && invocations.Remove(inv) && !inv.owner.destroyed)
				{
					Messages.Send(inv.owner, inv.method);
				}
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				return null;
			}
			if (owner.destroyed || !owner.gameObject.IsLive)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (var co in coroutines.ToArray())
			{
				if (ReferenceEquals(co.owner, owner) && which(co))
				{
					co.done = true;
					coroutines.Remove(co);
				}
			}
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			coroutines.Remove(co);
			var parent = co.waitingParent;
			co.waitingParent = null;
			if (parent != null && !parent.done && parent.wait == Coroutine.Wait.Child)
			{
				parent.wait = Coroutine.Wait.None;
				Advance(parent);
			}
		}

		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				bool moved;
				try
				{
					moved = co.routine.MoveNext();
				}
				catch (Exception e)
				{
					ReportException(e);
					moved = false;
				}
				if (co.done)
				{
					return;
				}
				if (!moved)
				{
					Finish(co);
					return;
				}
				var current = co.routine.Current;
				co.yieldFrame = frameCount;
				if (current is WaitForSeconds)
				{
					co.wait = Coroutine.Wait.Seconds;
					co.resumeAt = time + ((WaitForSeconds)current).m_Seconds;
					return;
				}
				if (current is WaitForEndOfFrame)
				{
					co.wait = Coroutine.Wait.EndOfFrame;
					return;
				}
				if (current is WWW || current is AsyncOperation)
				{
					co.wait = Coroutine.Wait.Async;
					co.asyncOp = current;
					return;
				}
				var child = current as Coroutine;
				if ((object)child == null && current is IEnumerator)
				{
					child = StartCoroutine(co.owner, (IEnumerator)current, null);
				}
				if ((object)child != null)
				{
					if (child.done)
					{
						continue;
					}
					co.wait = Coroutine.Wait.Child;
					child.waitingParent = co;
					return;
				}
				co.wait = Coroutine.Wait.Frame;
				return;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done)
				{
					continue;
				}
				if (co.owner.destroyed)
				{
					co.done = true;
					coroutines.Remove(co);
					continue;
				}
				bool resume;
				if (endOfFrame)
				{
					resume = co.wait == Coroutine.Wait.EndOfFrame;
				}
				else
				{
					switch (co.wait)
					{
						case Coroutine.Wait.Frame:
							resume = co.yieldFrame < frameCount;
							break;
						case Coroutine.Wait.Seconds:
							resume = co.yieldFrame < frameCount && co.resumeAt <= time + 1e-6f;
							break;
						case Coroutine.Wait.Async:
							var www = co.asyncOp as WWW;
							var op = co.asyncOp as AsyncOperation;
							resume = co.yieldFrame < frameCount && ((www != null && www.isDone) || (op != null && op.isDone));
							break;
						default:
							resume = false;
							break;
					}
				}
				if (resume)
				{
					co.wait = Coroutine.Wait.None;
					Advance(co);
				}
			}
		}

		internal static void ReportException(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogException(e);
		}
	}
}
