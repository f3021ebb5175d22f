// Stand-in for the Unity engine (UnityEngine): object model, messages, physics and the Engine driver the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) {
			if (obj != null) Engine.pendingDestroy.Add (new KeyValuePair<Object, double> (obj, Engine.now + t));
		}
		public static T Instantiate<T> (T original) where T : Object { return Engine.Clone (original, null, null); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return Engine.Clone (original, position, rotation);
		}

		// Like Unity: a destroyed object compares equal to null.
		static bool Dead (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) {
			if (Dead (a) || Dead (b)) return Dead (a) && Dead (b);
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead (o); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return id; }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }
		internal Object ShallowCopy () { Object c = (Object)MemberwiseClone (); c.id = ++nextId; return c; }
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T> () where T : class { return go.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : class { return go.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () where T : class { return go.GetComponentsInChildren<T> (); }
		public void SendMessage (string methodName) { go.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { go.SendMessage (methodName, value); }
	}

	public class Behaviour : Component {
		internal bool _enabled = true;
		public bool enabled {
			get { return _enabled; }
			// Unity sends OnEnable and OnDisable when this changes; this stub sends neither and
			// only runs the internal Enabled hook when the value goes from false to true.
			set { if (_enabled == value) return; _enabled = value; if (value) Enabled (); }
		}
		// Called when enabled is set from false to true.
		internal virtual void Enabled () { }
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Inv { owner = this, name = methodName, due = Engine.now + time });
		}
		/// <summary>
		/// On an inactive object this silently does nothing, where Unity logs an error. It also
		/// returns nothing rather than a Coroutine.
		/// </summary>
		public void StartCoroutine (string methodName) {
			if (go == null || !go.activeInHierarchy) return;
			MethodInfo m = Engine.Pick (GetType (), methodName, null, false);
			if (m == null || !typeof (IEnumerator).IsAssignableFrom (m.ReturnType)) return;
			IEnumerator it = Engine.Call (this, m, null) as IEnumerator;
			if (it == null) return;
			Engine.Co co = new Engine.Co { owner = this, name = methodName, it = it };
			Engine.coroutines.Add (co);
			Engine.Step (co);
		}
		public void StopCoroutine (string methodName) {
			foreach (Engine.Co co in Engine.coroutines)
				if (co.owner == (object)this && co.name == methodName) co.stopped = true;
			Engine.coroutines.RemoveAll (c => c.stopped);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component> ();
		internal bool self = true;
		readonly Transform _transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name) {
			this.name = name;
			_transform = new Transform ();
			Attach (_transform);
			Engine.objects.Add (this);
		}
		internal void Attach (Component c) { c.go = this; comps.Add (c); }

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy {
			get { return !destroyed && self && (_transform._parent == null || _transform._parent.go.activeInHierarchy); }
		}
		/// <summary>
		/// Unlike Unity, no OnEnable or OnDisable message is sent when the object is switched on or
		/// off.
		/// </summary>
		public void SetActive (bool value) {
			if (self == value) return;
			self = value;
			if (!value) Engine.StopInactiveCoroutines ();
			else if (Engine.Live) Engine.AwakeTree (this);
		}

		public T AddComponent<T> () where T : Component {
			T c = (T)Activator.CreateInstance (typeof (T), true);
			Attach (c);
			if (Engine.Live && activeInHierarchy) Engine.AwakeOne (c);
			return c;
		}
		public T GetComponent<T> () where T : class {
			foreach (Component c in comps) if (c is T) return c as T;
			return null;
		}
		public T[] GetComponents<T> () where T : class { return comps.OfType<T> ().ToArray (); }
		// Active objects only, itself included, depth first in child order.
		public T[] GetComponentsInChildren<T> () where T : class {
			List<T> l = new List<T> ();
			Collect (this, l);
			return l.ToArray ();
		}
		static void Collect<T> (GameObject g, List<T> l) where T : class {
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.comps) if (c is T) l.Add (c as T);
			foreach (Transform ch in g._transform.children) Collect (ch.go, l);
		}
		public T GetComponentInChildren<T> () where T : class { return GetComponentsInChildren<T> ().FirstOrDefault (); }

		/// <summary>
		/// A message that no component handles is dropped silently, whereas Unity's default
		/// RequireReceiver option logs an error.
		/// </summary>
		public void SendMessage (string methodName) { Engine.Deliver (this, methodName, null, false); }
		public void SendMessage (string methodName, object value) { Engine.Deliver (this, methodName, value, true); }

		/// <summary>
		/// A tag that matches nothing gives null here; Unity throws when the tag is not defined.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Transform : Component {
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform> ();
		Vector3 _local;
		Vector3 _scale = Vector3.one;
		Quaternion _rot = Quaternion.identity;

		public Vector3 localPosition { get { return _local; } set { _local = value; } }
		// World = parent's world + local (no rotation or scale maths).
		public Vector3 position {
			get { return _parent == null ? _local : _parent.position + _local; }
			set { _local = _parent == null ? value : value - _parent.position; }
		}
		public Transform parent {
			get { return _parent; }
			set {
				for (Transform t = value; t != null; t = t._parent) if (t == this) return;
				Vector3 w = position;
				if (_parent != null) _parent.children.Remove (this);
				_parent = value;
				if (value != null) value.children.Add (this);
				position = w;
			}
		}
		public Vector3 localScale { get { return _scale; } set { _scale = value; } }
		internal Vector3 lossyScale {
			get { Vector3 p = _parent == null ? Vector3.one : _parent.lossyScale; return new Vector3 (p.x * _scale.x, p.y * _scale.y, p.z * _scale.z); }
		}
		public Quaternion rotation { get { return _rot; } set { _rot = value; } }
		public Vector3 eulerAngles { get { return _rot.eulerAngles; } set { _rot = Quaternion.Euler (value); } }
		// World space; the rotation is ignored.
		public void Translate (float x, float y, float z) { position += new Vector3 (x, y, z); }
		public void Translate (Vector3 translation) { position += translation; }

		internal void CopyFrom (Transform s) { _local = s._local; _scale = s._scale; _rot = s._rot; }
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// Physics stand-in: 2D overlap (x, y) of boxes, checked after each frame's Updates.
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}
	public class Collider2D : Component {
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}
	public class Collision {
		readonly Collider other;
		internal Collision (Collider other) { this.other = other; }
		public Collider collider { get { return other; } }
		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
		public string tag { get { return other.tag; } }
	}
	public class Rigidbody : Component {
		/// <summary>
		/// The velocity is only stored: no step moves the object by it, as Unity's physics would.
		/// </summary>
		public Vector3 velocity;
	}
	public class CharacterController : Component {
		/// <summary>
		/// Just adds the motion to the position, with none of the collision or slope handling Unity
		/// does.
		/// </summary>
		public void Move (Vector3 motion) { transform.position += motion; }
	}

	// What the host and the tests use to drive the game (not Unity API).
	public static class Engine {
		public static Action<string> sceneBuilder;
		public static List<string> log = new List<string> ();

		internal class Inv { public MonoBehaviour owner; public string name; public double due; }
		internal class Co { public MonoBehaviour owner; public string name; public IEnumerator it; public double due; public long minFrame; public bool stopped; }

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Inv> invokes = new List<Inv> ();
		internal static readonly List<Co> coroutines = new List<Co> ();
		internal static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>> ();
		internal static double now;
		internal static long frame;
		internal static string scene = "", pendingLoad;
		internal static Touch[] touches = new Touch[0], nextTouches = new Touch[0];
		static bool loading;
		static int cloning;
		static HashSet<long> pairs = new HashSet<long> ();
		const double Eps = 1e-5;

		internal static bool Live { get { return !loading && cloning == 0; } }

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray (); } }
		public static GameObject Find (string name) { return objects.FirstOrDefault (g => g.name == name); }
		public static void SetTouches (params Touch[] t) { nextTouches = t ?? new Touch[0]; }

		public static void Load (string name) {
			Clear ();
			scene = name;
			loading = true;
			try {
				if (sceneBuilder != null) sceneBuilder (name);
			} finally {
				loading = false;
			}
			foreach (GameObject g in objects.ToArray ()) if (g.activeInHierarchy) AwakeObj (g);
		}

		public static void Reset () {
			Clear ();
			log.Clear ();
			now = 0;
			frame = 0;
			Time.timeScale = 1;
			scene = "";
			touches = nextTouches = new Touch[0];
			PlayerPrefs.Forget ();
			GoogleMobileAd.IsInterstitialReady = false;
		}

		static void Clear () {
			pendingLoad = null;
			foreach (GameObject g in objects.ToArray ()) Kill (g);
			objects.Clear ();
			invokes.Clear ();
			foreach (Co co in coroutines) co.stopped = true;
			coroutines.Clear ();
			pendingDestroy.Clear ();
			pairs.Clear ();
		}

		public static void Run (float seconds) {
			double end = now + seconds;
			long n = 0, max = (long)(seconds * 6000) + 1;
			do { Frame (); n++; } while (now < end - Eps && n < max);
		}

		public static void Frame () {
			frame++;
			now += Time.deltaTime;
			touches = nextTouches;
			nextTouches = new Touch[0];
			// (1) pending Awake and Start
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.awoken && !b.destroyed && b.go.activeInHierarchy) AwakeOne (b);
			foreach (MonoBehaviour b in Behaviours ())
				if (Runnable (b) && !b.started) { b.started = true; Send (b, "Start"); }
			// (2) Update
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!Runnable (b)) continue;
				if (!b.started) { b.started = true; Send (b, "Start"); }
				if (Runnable (b)) Send (b, "Update");
			}
			// (3) due Invokes, then coroutines
			List<Inv> due = invokes.Where (i => i.due <= now + Eps).OrderBy (i => i.due).ToList ();
			foreach (Inv i in due) {
				invokes.Remove (i);
				if (i.owner.destroyed || i.owner.go.destroyed) continue;
				MethodInfo m = Pick (i.owner.GetType (), i.name, null, false);
				if (m != null) Call (i.owner, m, null);
			}
			foreach (Co co in coroutines.ToArray ()) {
				if (co.stopped) continue;
				if (co.owner.destroyed || !co.owner.go.activeInHierarchy) co.stopped = true;
				else if (frame >= co.minFrame && now >= co.due - Eps) Step (co);
			}
			coroutines.RemoveAll (c => c.stopped);
			// (4) physics; as in Unity, what this frame made has started before its first contact
			foreach (MonoBehaviour b in Behaviours ())
				if (Runnable (b) && !b.started) { b.started = true; Send (b, "Start"); }
			Physics ();
			// (5) destroys that are due
			foreach (KeyValuePair<Object, double> p in pendingDestroy.ToArray ())
				if (p.Value <= now + Eps) { pendingDestroy.Remove (p); DestroyNow (p.Key); }
			// (6) pending LoadLevel
			if (pendingLoad != null) Load (pendingLoad);
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> l = new List<MonoBehaviour> ();
			foreach (GameObject g in objects) foreach (Component c in g.comps) if (c is MonoBehaviour) l.Add ((MonoBehaviour)c);
			return l;
		}
		static bool Runnable (MonoBehaviour b) { return !b.destroyed && b._enabled && b.awoken && b.go.activeInHierarchy; }

		internal static void AwakeOne (Component c) {
			if (c.awoken || !(c is MonoBehaviour)) return;
			c.awoken = true;
			Send (c, "Awake");
		}
		static void AwakeObj (GameObject g) {
			foreach (Component c in g.comps.ToArray ()) if (!c.destroyed && g.activeInHierarchy) AwakeOne (c);
		}
		internal static void AwakeTree (GameObject g) {
			if (!g.activeInHierarchy) return;
			AwakeObj (g);
			foreach (Transform ch in g.transform.children.ToArray ()) AwakeTree (ch.go);
		}
		internal static void StopInactiveCoroutines () {
			foreach (Co co in coroutines) if (!co.owner.go.activeInHierarchy) co.stopped = true;
			coroutines.RemoveAll (c => c.stopped);
		}

		internal static void Step (Co co) {
			bool more;
			try {
				more = co.it.MoveNext ();
			} catch (Exception e) {
				Report (co.owner.GetType ().Name + "." + co.name, e);
				more = false;
			}
			if (!more || co.stopped) {
				co.stopped = true;
				coroutines.Remove (co);
				return;
			}
			// Only WaitForSeconds delays past the next frame. Any other yielded value, such as a
			// nested coroutine or WaitForEndOfFrame in Unity, just resumes one frame later.
			WaitForSeconds w = co.it.Current as WaitForSeconds;
			co.minFrame = frame + 1;
			co.due = now + (w == null ? 0 : w.seconds);
		}

		static void DestroyNow (Object o) {
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null) {
				if (g.transform._parent != null) g.transform._parent.children.Remove (g.transform);
				Kill (g);
			} else if (c != null) {
				// Destroying a Transform is silently ignored here; Unity logs an error and keeps
				// it.
				if (c is Transform) return;
				c.destroyed = true;
				c.go.comps.Remove (c);
			} else o.destroyed = true;
		}
		static void Kill (GameObject g) {
			g.destroyed = true;
			foreach (Component c in g.comps) c.destroyed = true;
			objects.Remove (g);
			foreach (Transform ch in g.transform.children) Kill (ch.go);
		}

		// ---- messages by reflection (private methods included) ----
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]> ();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> noArg = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();
		static MethodInfo[] Methods (Type t, string name) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string> (t, name);
			MethodInfo[] ms;
			if (methods.TryGetValue (key, out ms)) return ms;
			List<MethodInfo> l = new List<MethodInfo> ();
			for (Type ty = t; ty != null && ty != typeof (MonoBehaviour); ty = ty.BaseType)
				l.AddRange (ty.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where (m => m.Name == name && !m.IsGenericMethodDefinition));
			return methods[key] = l.ToArray ();
		}
		internal static MethodInfo Pick (Type t, string name, object arg, bool hasArg) {
			if (hasArg)
				foreach (MethodInfo m in Methods (t, name)) {
					ParameterInfo[] p = m.GetParameters ();
					if (p.Length == 1 && (arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType (arg))) return m;
				}
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string> (t, name);
			MethodInfo r;
			if (!noArg.TryGetValue (key, out r)) noArg[key] = r = Methods (t, name).FirstOrDefault (m => m.GetParameters ().Length == 0);
			return r;
		}
		internal static object Call (object target, MethodInfo m, object[] args) {
			try {
				return m.Invoke (target, args == null || m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Report (m.DeclaringType.Name + "." + m.Name, e.InnerException);
				return null;
			}
		}
		// Like Unity, an exception in a script is reported and the game goes on.
		static void Report (string where, Exception e) {
			log.Add ("error " + where + ": " + e.GetType ().Name + ": " + e.Message);
			Console.Error.WriteLine ("error in " + where + ": " + e);
		}
		static void Send (Component c, string name) {
			MethodInfo m = Pick (c.GetType (), name, null, false);
			if (m != null) Call (c, m, null);
		}
		internal static void Deliver (GameObject g, string name, object arg, bool hasArg) {
			foreach (Component c in g.comps.ToArray ()) {
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = Pick (c.GetType (), name, arg, hasArg);
				if (m != null) Call (c, m, hasArg ? new object[] { arg } : null);
			}
		}

		// ---- physics ----
		struct Box { public Component c; public float x, y, hx, hy; }
		static void Physics () {
			List<Box> boxes3D = new List<Box> (), boxes2D = new List<Box> ();
			foreach (GameObject g in objects) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.comps) {
					BoxCollider bc = c as BoxCollider;
					BoxCollider2D bc2 = c as BoxCollider2D;
					if (bc != null && bc.enabled) boxes3D.Add (MakeBox (c, bc.center, bc.size));
					if (bc2 != null && bc2.enabled) boxes2D.Add (MakeBox (c, Vector3.zero, bc2.size));
				}
			}
			HashSet<long> cur = new HashSet<long> ();
			List<Action> hits = new List<Action> ();
			foreach (KeyValuePair<Component, Component> p in Overlaps (boxes3D, cur)) {
				Collider a = (Collider)p.Key, b = (Collider)p.Value;
				// Unity needs a Rigidbody on one side for these messages and also sends Stay and
				// Exit. Here any two overlapping boxes raise only the Enter message, once per new
				// overlap.
				if (a.isTrigger || b.isTrigger)
					hits.Add (() => { Deliver (a.go, "OnTriggerEnter", b, true); Deliver (b.go, "OnTriggerEnter", a, true); });
				else
					hits.Add (() => { Deliver (a.go, "OnCollisionEnter", new Collision (b), true); Deliver (b.go, "OnCollisionEnter", new Collision (a), true); });
			}
			foreach (KeyValuePair<Component, Component> p in Overlaps (boxes2D, cur)) {
				Collider2D a = (Collider2D)p.Key, b = (Collider2D)p.Value;
				// Two solid 2D boxes send nothing here, where Unity, given a Rigidbody2D, would
				// send OnCollisionEnter2D.
				if (a.isTrigger || b.isTrigger)
					hits.Add (() => { Deliver (a.go, "OnTriggerEnter2D", b, true); Deliver (b.go, "OnTriggerEnter2D", a, true); });
			}
			pairs = cur;
			foreach (Action h in hits) h ();
		}
		// Box = size x lossy scale, centred on position + center; x and y only.
		static Box MakeBox (Component c, Vector3 center, Vector3 size) {
			Vector3 p = c.transform.position + center, s = c.transform.lossyScale;
			return new Box { c = c, x = p.x, y = p.y, hx = Math.Abs (size.x * s.x) / 2, hy = Math.Abs (size.y * s.y) / 2 };
		}
		// Pairs (on different objects) that overlap now and did not last frame; every overlap goes into cur.
		static List<KeyValuePair<Component, Component>> Overlaps (List<Box> boxes, HashSet<long> cur) {
			List<KeyValuePair<Component, Component>> begin = new List<KeyValuePair<Component, Component>> ();
			boxes.Sort ((p, q) => (p.x - p.hx).CompareTo (q.x - q.hx));
			for (int i = 0; i < boxes.Count; i++) {
				Box a = boxes[i];
				for (int j = i + 1; j < boxes.Count && boxes[j].x - boxes[j].hx < a.x + a.hx; j++) {
					Box b = boxes[j];
					if (a.c.go == b.c.go || Math.Abs (a.x - b.x) >= a.hx + b.hx || Math.Abs (a.y - b.y) >= a.hy + b.hy) continue;
					Component first = a.c.id < b.c.id ? a.c : b.c, second = a.c.id < b.c.id ? b.c : a.c;
					long key = ((long)first.id << 32) | (uint)second.id;
					cur.Add (key);
					if (!pairs.Contains (key)) begin.Add (new KeyValuePair<Component, Component> (first, second));
				}
			}
			return begin;
		}

		// ---- Instantiate: deep clone of a hierarchy, references inside it remapped ----
		internal static T Clone<T> (T original, Vector3? position, Quaternion? rotation) where T : Object {
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (src == null && original is Component) src = ((Component)(Object)original).go;
			if (src == null) {
				Object copy = original.ShallowCopy ();
				copy.name = original.name + "(Clone)";
				return (T)copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject root;
			cloning++;
			try {
				root = CloneTree (src, null, map);
				foreach (KeyValuePair<Object, Object> p in map.ToArray ())
					if (p.Key is Component && !(p.Key is Transform)) CopyFields (p.Key, p.Value, map);
			} finally {
				cloning--;
			}
			root.name = src.name + "(Clone)";
			root.transform.position = position ?? src.transform.position;
			root.transform.rotation = rotation ?? src.transform.rotation;
			if (Live) AwakeTree (root);
			return (T)map[original];
		}
		static GameObject CloneTree (GameObject s, Transform parent, Dictionary<Object, Object> map) {
			GameObject g = new GameObject (s.name) { tag = s.tag, layer = s.layer };
			g.self = s.self;
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.CopyFrom (s.transform);
			if (parent != null) { g.transform._parent = parent; parent.children.Add (g.transform); }
			foreach (Component c in s.comps) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				g.Attach (n);
				if (c is Behaviour) ((Behaviour)n)._enabled = ((Behaviour)c)._enabled;
				map[c] = n;
			}
			foreach (Transform ch in s.transform.children) CloneTree (ch.go, g.transform, map);
			return g;
		}
		/// <summary>
		/// Every field is copied, private and non-serialized ones too, whereas Unity's Instantiate
		/// copies only serialized fields.
		/// </summary>
		static void CopyFields (Object src, Object dst, Dictionary<Object, Object> map) {
			for (Type t = src.GetType (); t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue (dst, Remap (f.GetValue (src), map));
		}
		static object Remap (object v, Dictionary<Object, Object> map) {
			if (v == null) return null;
			Object o = v as Object;
			if (!ReferenceEquals (o, null)) { Object m; return map.TryGetValue (o, out m) ? m : o; }
			Delegate d = v as Delegate;
			if (d != null) {
				Delegate r = null;
				foreach (Delegate x in d.GetInvocationList ()) {
					Object t = x.Target as Object, m;
					r = Delegate.Combine (r, !ReferenceEquals (t, null) && map.TryGetValue (t, out m) ? Delegate.CreateDelegate (x.GetType (), m, x.Method) : x);
				}
				return r;
			}
			Array a = v as Array;
			if (a != null) {
				Array n = (Array)a.Clone ();
				if (a.Rank == 1 && !a.GetType ().GetElementType ().IsValueType)
					for (int i = 0; i < n.Length; i++) n.SetValue (Remap (a.GetValue (i), map), i);
				return n;
			}
			Type ty = v.GetType ();
			if (ty.IsGenericType && ty.GetGenericTypeDefinition () == typeof (List<>)) {
				IList n = (IList)Activator.CreateInstance (ty);
				foreach (object x in (IList)v) n.Add (Remap (x, map));
				return n;
			}
			return v;
		}
	}
}

namespace UnityEngine.UI {
	internal static class Placeholder { }
}

namespace UnityEngine.SceneManagement {
	internal static class Placeholder { }
}
