// Stand-in for the Unity engine: the host's frame driver and reset (Engine), the transform
// hierarchy, time, prefs, resources, the one raycast the game asks for, and plain assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	// the host's: runs the game frame by frame, unloads a scene and resets the engine between tests.
	public static class Engine {
		/// <summary>
		/// One frame always lasts a fixed 0.02 seconds of game time, scaled by Time.timeScale,
		/// while Unity measures each frame's real length.
		/// </summary>
		const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Pending> invokes = new List<Pending> ();
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		static int frame;
		static bool inFrame;

		internal class Pending {
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		internal static IEnumerable<GameObject> Live () { return objects.Where (g => g.activeInHierarchy).ToArray (); }

		public static void Run (float seconds) {
			for (int n = (int)Math.Round (seconds / FrameTime); n > 0; n--) Frame ();
		}

		static void Frame () {
			frame++;
			inFrame = true;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] scripts = Live ().SelectMany (g => g.components).OfType<MonoBehaviour> ().Where (b => b.enabled).ToArray ();
			foreach (MonoBehaviour b in scripts.Where (b => !b.started)) {
				b.started = true;
				b.Message ("Start");
			}
			foreach (MonoBehaviour b in scripts.Where (b => b.gameObject.activeInHierarchy && b.enabled)) b.Message ("Update");
			foreach (Pending p in invokes.Where (p => p.due <= Time.time).ToArray ()) {
				if (invokes.Remove (p) && !p.owner.destroyed) p.owner.Message (p.method);
			}
			foreach (Coroutine c in routines.ToArray ()) {
				if (!c.endOfFrame && c.frame < frame && c.due <= Time.time) Step (c);
			}
			foreach (Coroutine c in routines.ToArray ()) {
				if (c.endOfFrame && c.frame <= frame) Step (c);
			}
			routines.RemoveAll (c => c.done);
			inFrame = false;
		}

		// A coroutine runs to its first yield at once.
		internal static Coroutine Begin (MonoBehaviour owner, string method, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner, method = method, routine = routine };
			routines.Add (c);
			Step (c);
			return c;
		}

		static void Step (Coroutine c) {
			if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext ()) {
				c.done = true;
				return;
			}
			object wait = c.routine.Current;
			c.frame = inFrame ? frame : frame + 1;
			c.endOfFrame = wait is WaitForEndOfFrame;
			c.due = Time.time + (wait is WaitForSeconds seconds ? seconds.seconds : 0);
		}

		// Unloads the scene: every object not kept by DontDestroyOnLoad is destroyed.
		public static void UnloadScene () { Destroy (objects.Where (g => !g.transform.root.gameObject.kept).ToArray ()); }

		public static void Reset () {
			Destroy (objects.ToArray ());
			PlayerPrefs.DeleteAll ();
			Resources.prefabs.Clear ();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			RenderSettings.fog = false;
			RenderSettings.fogColor = new Color ();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		static void Destroy (GameObject[] doomed) {
			foreach (GameObject g in doomed) {
				foreach (Component c in g.components.Where (c => c.awoken)) c.Message ("OnDestroy");
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
				objects.Remove (g);
			}
			invokes.RemoveAll (p => p.owner.destroyed);
			routines.RemoveAll (c => c.owner.destroyed);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform parent { get { return parentTransform; } }
		internal Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		/// <summary>
		/// Gives 0 for any root object, unlike Unity, where a root's index is its place among the
		/// scene's roots.
		/// </summary>
		public int GetSiblingIndex () { return parent == null ? 0 : parent.children.IndexOf (this); }
		/// <summary>
		/// Looks only at direct children by exact name, unlike Unity, where the name can be a path
		/// such as "a/b".
		/// </summary>
		public Transform Find (string name) { return children.FirstOrDefault (t => t.name == name); }

		public void SetParent (Transform parent, bool worldPositionStays) {
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove (this);
			parentTransform = parent;
			parent?.children.Add (this);
			if (worldPositionStays) {
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		internal Vector3 TransformPoint (Vector3 point) {
			Vector3 p = localPosition + localRotation * Vector3.Scale (localScale, point);
			return parent == null ? p : parent.TransformPoint (p);
		}

		internal Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 p = Quaternion.Inverse (localRotation) * ((parent == null ? point : parent.InverseTransformPoint (point)) - localPosition);
			return new Vector3 (p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Time.time is internal here, so game scripts cannot read it, unlike Unity, where it is
		/// public.
		/// </summary>
		internal static float time { get; set; }
		public static float timeScale = 1;
	}

	// Typed as in Unity: a getter of another type than the one stored gives its default.
	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live only in memory and Engine.Reset clears them, unlike Unity, which keeps them
		/// on the device across runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static void SetFloat (string key, float value) { prefs [key] = value; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static int GetInt (string key) { return prefs.TryGetValue (key, out object v) && v is int i ? i : 0; }
		public static float GetFloat (string key) { return prefs.TryGetValue (key, out object v) && v is float f ? f : 0; }
		public static string GetString (string key) { return prefs.TryGetValue (key, out object v) && v is string s ? s : ""; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs.Clear (); }
	}

	// A placeholder file under Resources/ stands for a blank prefab, kept outside the scene.
	public static class Resources {
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

		/// <summary>
		/// Each path's answer, null included, is cached until Engine.Reset, and the prefab holds
		/// only a transform, unlike Unity's, which keeps its saved components and children.
		/// </summary>
		public static Object Load (string path) {
			if (!prefabs.ContainsKey (path)) {
				bool exists = File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".prefab"));
				prefabs [path] = exists ? new GameObject (Path.GetFileName (path), false) : null;
			}
			return prefabs [path];
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		internal Collider collider;
	}

	public static class Physics {
		// Each active collider is a box of its transform's scale around its position; the nearest
		// one that the ray enters ahead of its origin is hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = new RaycastHit ();
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (Collider c in Object.FindObjectsOfType<Collider> ()) {
				// The box ignores the transform's rotation and its parents' scale, unlike Unity's
				// colliders, which turn with their objects.
				Vector3 centre = c.transform.position, half = c.transform.localScale * 0.5f;
				float near = float.MinValue, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float o = origin [i] - centre [i], v = d [i], h = Math.Abs (half [i]);
					if (Math.Abs (v) < 1e-6f) {
						if (Math.Abs (o) > h) far = float.MinValue;
						continue;
					}
					float t1 = (-h - o) / v, t2 = (h - o) / v;
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far && near > 0 && near < nearest) {
					nearest = near;
					hit.collider = c;
					hit.point = origin + d * near;
				}
			}
			return hit.collider != null;
		}
	}

	public class Collider : Component {}

	public class Collision {
		public GameObject gameObject { get; }
		// the host's: a collision with the other object.
		public Collision (GameObject other) { gameObject = other; }
	}

	public class Animation : Behaviour {
		string playing;
		/// <summary>
		/// Only the name is recorded, so IsPlaying stays true for it until another clip is
		/// crossfaded, unlike Unity, where a clip stops playing once it ends.
		/// </summary>
		public void CrossFade (string animation) { playing = animation; }
		public bool IsPlaying (string animation) { return playing == animation; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {}
	}

	public static class RenderSettings {
		public static bool fog;
		public static Color fogColor;
	}

	public class Material {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> ();
		public void SetColor (string name, Color value) { colors [name] = value; }
		public Color GetColor (string name) { return colors.TryGetValue (name, out Color c) ? c : new Color (); }
	}

	public class Texture2D : Object {
		public int width { get; }
		/// <summary>
		/// The height is dropped and no height property exists, unlike Unity's Texture2D.
		/// </summary>
		public Texture2D (int width, int height) {
			this.width = width;
		}
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		/// <summary>
		/// The rectangle and pivot are ignored in this stub; Unity uses them to cut and place the
		/// sprite.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}
}
