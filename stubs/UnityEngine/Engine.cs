// Stand-in for the Unity engine (not the engine): the frame loop, scenes, messages, Invoke, Destroy, Application, Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	// The driver: the host and the tests register scene builders, load scenes, hold keys and run frames.
	public static class Engine
	{
		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static readonly List<Collider2D> colliders = new List<Collider2D>();
		static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static long order;
		static int levelStartFrame;
		static string pendingLevel;

		// Prefab templates are built while templateDepth > 0: they stay out of the scene.
		internal static int templateDepth;

		// While deferDepth > 0 (a scene builder or an Instantiate runs) Awake/OnEnable wait in "deferred".
		static int deferDepth;
		static List<Component> deferred = new List<Component>();

		class DestroyRequest
		{
			public Object target;
			public int frame;
		}

		static readonly List<DestroyRequest> destroys = new List<DestroyRequest>();

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float rate;
			public bool done;
		}

		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();

		public static string SceneName { get; private set; }
		public static string RequestedScene { get; private set; }
		public static int Frame { get; private set; }

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		// Destroys every object now and builds the named scene.
		public static void LoadScene(string name)
		{
			Action build;
			if (name == null || !builders.TryGetValue(name, out build))
			{
				Console.Error.WriteLine("no scene named \"" + name + "\"");
				return;
			}
			foreach (GameObject g in sceneObjects)
				MarkDestroyed(g);
			sceneObjects.Clear();
			components.Clear();
			colliders.Clear();
			bodies.Clear();
			invokes.Clear();
			destroys.Clear();
			PhysicsWorld.Reset();
			// A level the old scene asked for is dropped with it
			pendingLevel = null;
			SceneName = name;
			// A scene the driver loads starts with nothing asked for; one the game asked for stays asked (OneFrame)
			RequestedScene = null;
			levelStartFrame = Frame;
			SetTime();
			BeginDefer();
			try
			{
				build();
			}
			catch (Exception e)
			{
				Report("scene builder \"" + name + "\"", e);
			}
			finally
			{
				EndDefer();
			}
		}

		public static void Run(int frames, params KeyCode[] held)
		{
			for (int i = 0; i < frames; i++)
				OneFrame(held);
		}

		static void OneFrame(KeyCode[] held)
		{
			SetTime();
			Input.SetHeld(held);

			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.started && m.awoken && Runs(m))
				{
					m.started = true;
					Call(m, "Start", null);
				}
			}

			// FixedUpdate runs exactly once per frame here, followed by one physics step. Unity
			// instead runs FixedUpdate zero or more times per frame, at its own fixed time step.
			RunPhase("FixedUpdate");
			PhysicsWorld.Step(colliders);
			RunPhase("Update");
			RunInvokes();
			GUI.labels.Clear();
			RunPhase("OnGUI");
			ProcessDestroys();

			Frame++;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
				RequestedScene = level;
			}
		}

		static void SetTime()
		{
			Time.time = Frame * Time.deltaTime;
			Time.timeSinceLevelLoad = (Frame - levelStartFrame) * Time.deltaTime;
		}

		static bool Runs(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject != null && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		static void RunPhase(string message)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.started && Runs(m) && Message(m.GetType(), message) != null)
					Call(m, message, null);
			}
		}

		// What is on screen: sprites and texts under the main camera, then the GUI labels of the last frame.
		public static List<string> ScreenLines()
		{
			List<string> lines = new List<string>();
			Camera cam = Camera.main;
			if (cam != null)
			{
				Vector3 cp = cam.transform.position;
				List<KeyValuePair<Vector3, string>> items = new List<KeyValuePair<Vector3, string>>();
				foreach (GameObject g in sceneObjects)
				{
					if (g.destroyed || !g.activeInHierarchy)
						continue;
					Vector3 p = g.transform.position;
					if (Math.Abs(p.x - cp.x) > 7.2f || Math.Abs(p.y - cp.y) > 4.1f)
						continue;
					StringBuilder sb = new StringBuilder();
					SpriteRenderer sr = g.GetComponent<SpriteRenderer>();
					if (sr != null && sr.enabled && sr.sprite != null)
						sb.Append(" sprite=").Append(sr.sprite.name);
					TMPro.TextMeshPro tmp = g.GetComponent<TMPro.TextMeshPro>();
					if (tmp != null && tmp.enabled && !string.IsNullOrEmpty(tmp.text))
					{
						Renderer r = g.GetComponent<Renderer>();
						if (r == null || r.enabled)
							sb.Append(" text=\"").Append(tmp.text.Replace("\r\n", "\\n").Replace("\n", "\\n")).Append('"');
					}
					if (sb.Length == 0)
						continue;
					string line = g.name + string.Format(CultureInfo.InvariantCulture, " ({0:F2}, {1:F2})", p.x, p.y) + sb;
					items.Add(new KeyValuePair<Vector3, string>(p, line));
				}
				foreach (KeyValuePair<Vector3, string> kv in items.OrderByDescending(k => k.Key.y).ThenBy(k => k.Key.x))
					lines.Add(kv.Value);
			}
			foreach (string l in GUI.labels)
				lines.Add("label \"" + l.Replace("\r\n", "\\n").Replace("\n", "\\n") + "\"");
			return lines;
		}

		public static IEnumerable<GameObject> Objects()
		{
			return sceneObjects.Where(g => !g.destroyed).ToList();
		}

		// ---- bookkeeping called by the objects ----

		internal static void Register(GameObject g)
		{
			g.order = order++;
			if (templateDepth > 0)
				return;
			g.inScene = true;
			sceneObjects.Add(g);
		}

		internal static void ComponentAdded(Component c)
		{
			c.order = order++;
			GameObject g = c.gameObject;
			if (!g.inScene)
				return;
			components.Add(c);
			if (c is Collider2D) colliders.Add((Collider2D)c);
			if (c is Rigidbody2D) bodies.Add((Rigidbody2D)c);
			if (g.activeInHierarchy)
				Awaken(c);
		}

		internal static IEnumerable<Rigidbody2D> Bodies()
		{
			foreach (Rigidbody2D b in bodies.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					yield return b;
		}

		internal static void BeginDefer() { deferDepth++; }

		internal static void EndDefer()
		{
			deferDepth--;
			if (deferDepth > 0)
				return;
			List<Component> list = deferred;
			deferred = new List<Component>();
			foreach (Component c in list)
				DoAwake(c);
		}

		static void Awaken(Component c)
		{
			if (deferDepth > 0)
				deferred.Add(c);
			else
				DoAwake(c);
		}

		static void DoAwake(Component c)
		{
			if (c.awoken || c.destroyed || c.gameObject == null || c.gameObject.destroyed || !c.gameObject.activeInHierarchy)
				return;
			c.awoken = true;
			Call(c, "Awake", null);
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !b.destroyed)
				Call(c, "OnEnable", null);
		}

		// g just became active in hierarchy: Awake what never woke, OnEnable the rest.
		internal static void Activated(GameObject g)
		{
			if (!g.inScene)
				return;
			foreach (Component c in g.components.ToArray())
			{
				if (!c.awoken)
					Awaken(c);
				else if (c is Behaviour && ((Behaviour)c).enabled)
					Call(c, "OnEnable", null);
			}
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Activated(child.gameObject);
		}

		internal static void BehaviourEnabled(Behaviour b)
		{
			GameObject g = b.gameObject;
			if (g == null || !g.inScene || !g.activeInHierarchy)
				return;
			if (!b.awoken)
				Awaken(b);
			else
				Call(b, "OnEnable", null);
		}

		// ---- messages ----

		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		// The method named name (no parameters, or one) that the class or a base class of it defines.
		static MethodInfo Message(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!messageCache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo>();
				messageCache[type] = byName;
			}
			MethodInfo found;
			if (byName.TryGetValue(name, out found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				if (t.Assembly == typeof(Engine).Assembly)
					break;
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				if (found != null)
					break;
			}
			byName[name] = found;
			return found;
		}

		static void Call(Component c, string message, object arg)
		{
			MethodInfo m = Message(c.GetType(), message);
			if (m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report(c.GetType().Name + "." + message, e.InnerException ?? e);
			}
		}

		// A collision or trigger message to every MonoBehaviour of the object, enabled or not.
		internal static void SendToObject(GameObject g, string message, object arg)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy)
					return;
				if (c is MonoBehaviour && !c.destroyed)
					Call(c, message, arg);
			}
		}

		// An exception in game code is written to standard error and the frame goes on.
		static void Report(string where, Exception e)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Exception in ").Append(where).Append(": ").Append(e.GetType().Name).Append(": ").Append(e.Message);
			if (e.StackTrace != null)
			{
				string[] frames = e.StackTrace.Split('\n');
				int shown = 0;
				foreach (string f in frames)
					if (shown < 5 && !f.Contains("System.Reflection.") && !f.Contains("InvokeStub_"))
					{
						sb.Append('\n').Append(f.TrimEnd());
						shown++;
					}
			}
			Console.Error.WriteLine(sb.ToString());
		}

		// ---- Invoke ----

		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		static MethodInfo Method(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methodCache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo>();
				methodCache[type] = byName;
			}
			MethodInfo found;
			if (byName.TryGetValue(name, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			byName[name] = found;
			return found;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, due = Time.time + delay, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			foreach (InvokeEntry e in invokes)
				if (e.target == (object)target && e.method == method)
					e.done = true;
		}

		static void RunInvokes()
		{
			float now = Time.time + 1e-4f;
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.done || e.due > now)
					continue;
				if (e.target.destroyed || e.target.gameObject == null || e.target.gameObject.destroyed)
				{
					e.done = true;
					continue;
				}
				if (e.rate > 0f)
					e.due += e.rate;
				else
					e.done = true;
				MethodInfo m = Method(e.target.GetType(), e.method);
				if (m == null)
				{
					Console.Error.WriteLine("Invoke: no method " + e.target.GetType().Name + "." + e.method);
					e.done = true;
					continue;
				}
				try
				{
					m.Invoke(e.target, null);
				}
				catch (TargetInvocationException ex)
				{
					Report(e.target.GetType().Name + "." + e.method + " (Invoke)", ex.InnerException ?? ex);
				}
			}
			invokes.RemoveAll(e => e.done);
		}

		// ---- Destroy ----

		internal static void RequestDestroy(Object obj, float delay)
		{
			if (!Object.Alive(obj))
				return;
			GameObject g = obj as GameObject;
			Component c = obj as Component;
			if ((g != null && !g.inScene) || (c != null && c.gameObject != null && !c.gameObject.inScene))
			{
				Console.Error.WriteLine("Destroy: \"" + obj.name + "\" is a prefab, not a scene object; not destroyed");
				return;
			}
			// The delay in seconds becomes a rounded frame count at a fixed 60 frames per second,
			// so 0.5 gives 30 frames. Unity instead waits that many seconds of game time, however
			// long its frames take.
			destroys.Add(new DestroyRequest { target = obj, frame = Frame + (int)Math.Round(delay * 60f) });
		}

		static void ProcessDestroys()
		{
			if (destroys.Count == 0)
				return;
			foreach (DestroyRequest r in destroys.ToArray())
			{
				if (r.frame > Frame)
					continue;
				destroys.Remove(r);
				if (!Object.Alive(r.target))
					continue;
				if (r.target is GameObject)
				{
					GameObject g = (GameObject)r.target;
					if (g.transform.parentRaw != null)
						g.transform.parentRaw.children.Remove(g.transform);
					MarkDestroyed(g);
				}
				else if (r.target is Transform)
					Console.Error.WriteLine("Destroy: a Transform cannot be destroyed");
				else if (r.target is Component)
				{
					Component c = (Component)r.target;
					c.destroyed = true;
					if (c.gameObject != null)
						c.gameObject.components.Remove(c);
				}
				else
					r.target.destroyed = true;
			}
			sceneObjects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			bodies.RemoveAll(b => b.destroyed);
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				MarkDestroyed(child.gameObject);
		}

		// ---- scenes and types ----

		internal static void RequestLevel(string name)
		{
			RequestedScene = name;
			pendingLevel = name;
		}

		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		// A component class by simple name, in the loaded assemblies: the game's ("Assembly-CSharp") first.
		internal static Type FindType(string name)
		{
			Type found;
			if (typeCache.TryGetValue(name, out found))
				return found;
			found = Search(name);
			if (found == null)
			{
				try { Assembly.Load("Assembly-CSharp"); }
				catch (Exception) { }
				found = Search(name);
			}
			typeCache[name] = found;
			return found;
		}

		static Type Search(string name)
		{
			List<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => !a.IsDynamic && !a.FullName.StartsWith("System") && !a.FullName.StartsWith("Microsoft"))
				.OrderBy(a => a.GetName().Name == "Assembly-CSharp" ? 0 : a == typeof(Engine).Assembly ? 2 : 1)
				.ToList();
			foreach (Assembly a in assemblies)
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				foreach (Type t in types)
					if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
						return t;
			}
			return null;
		}
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
		Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
		Greek = 16, Hebrew = 17, Hugarian = 18, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21,
		Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28,
		Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35,
		Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41,
		Unknown = 42
	}

	public static class Application
	{
		// The scene is loaded at the end of the current frame.
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }

		static readonly Dictionary<string, SystemLanguage> languages = new Dictionary<string, SystemLanguage>
		{
			{ "af", SystemLanguage.Afrikaans }, { "ar", SystemLanguage.Arabic }, { "eu", SystemLanguage.Basque },
			{ "be", SystemLanguage.Belarusian }, { "bg", SystemLanguage.Bulgarian }, { "ca", SystemLanguage.Catalan },
			{ "zh", SystemLanguage.Chinese }, { "cs", SystemLanguage.Czech }, { "da", SystemLanguage.Danish },
			{ "nl", SystemLanguage.Dutch }, { "en", SystemLanguage.English }, { "et", SystemLanguage.Estonian },
			{ "fo", SystemLanguage.Faroese }, { "fi", SystemLanguage.Finnish }, { "fr", SystemLanguage.French },
			{ "de", SystemLanguage.German }, { "el", SystemLanguage.Greek }, { "he", SystemLanguage.Hebrew },
			{ "hu", SystemLanguage.Hungarian }, { "is", SystemLanguage.Icelandic }, { "id", SystemLanguage.Indonesian },
			{ "it", SystemLanguage.Italian }, { "ja", SystemLanguage.Japanese }, { "ko", SystemLanguage.Korean },
			{ "lv", SystemLanguage.Latvian }, { "lt", SystemLanguage.Lithuanian }, { "no", SystemLanguage.Norwegian },
			{ "nb", SystemLanguage.Norwegian }, { "nn", SystemLanguage.Norwegian }, { "pl", SystemLanguage.Polish },
			{ "pt", SystemLanguage.Portuguese }, { "ro", SystemLanguage.Romanian }, { "ru", SystemLanguage.Russian },
			{ "hr", SystemLanguage.SerboCroatian }, { "sr", SystemLanguage.SerboCroatian }, { "sk", SystemLanguage.Slovak },
			{ "sl", SystemLanguage.Slovenian }, { "es", SystemLanguage.Spanish }, { "sv", SystemLanguage.Swedish },
			{ "th", SystemLanguage.Thai }, { "tr", SystemLanguage.Turkish }, { "uk", SystemLanguage.Ukrainian },
			{ "vi", SystemLanguage.Vietnamese }
		};

		// From LANG ("nl_NL.UTF-8" -> Dutch); English when unset or unknown.
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG");
				if (string.IsNullOrEmpty(lang))
					return SystemLanguage.English;
				string code = lang.Split('_', '.', '@', '-')[0].ToLowerInvariant();
				SystemLanguage l;
				return languages.TryGetValue(code, out l) ? l : SystemLanguage.English;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}
