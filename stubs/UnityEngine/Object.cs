// Stand-in for the Unity engine: objects, components and their lifecycle (Awake, Start, Update,
// OnDestroy, Invoke, coroutines, messages), run frame by frame by Engine, the host's frame driver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }

		// The copy is a new root at the original's place; its components wake as it comes in.
		public static Object Instantiate (Object original) {
			// Only a GameObject can be copied here; a component throws an InvalidCastException,
			// unlike Unity, which copies its object and returns the copied component.
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = (GameObject)original;
			GameObject copy = source.Copy (null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.Wake ();
			return copy;
		}

		public static void DontDestroyOnLoad (Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T> () { return FindObjectsOfType<T> ().FirstOrDefault (); }

		public static T[] FindObjectsOfType<T> () {
			return Engine.Live ().SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name) : this (name, true) {}

		// Prefabs from Resources are made outside the scene.
		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			if (inScene) Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		/// <summary>
		/// Internal here, so game scripts cannot read it, unlike Unity, where activeInHierarchy is
		/// public.
		/// </summary>
		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only Awake is sent, to components not yet awoken; no OnEnable or OnDisable message
		/// follows, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
			Wake ();
		}

		internal void Wake () {
			if (destroyed || !activeInHierarchy) return;
			foreach (Component c in components.ToArray ()) c.Wake ();
			foreach (Transform child in transform.children.ToArray ()) child.gameObject.Wake ();
		}

		internal GameObject Copy (Transform parent) {
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.SetParent (parent, false);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip (1)) copy.components.Add (c.CloneTo (copy));
			foreach (Transform child in transform.children) child.gameObject.Copy (copy.transform);
			return copy;
		}

		public T AddComponent<T> () where T : Component {
			T c = Activator.CreateInstance<T> ();
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy) c.Wake ();
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T GetComponentInParent<T> () {
			T found = GetComponent<T> ();
			return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T> ();
		}

		public bool CompareTag (string tag) { return this.tag == tag; }

		// Calls the method on every script of this object, private ones too.
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) b.Message (methodName, value);
		}

		public static GameObject Find (string name) { return Engine.Live ().FirstOrDefault (g => g.name == name); }

		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Live ().FirstOrDefault (g => g.CompareTag (tag)); }
	}

	public class Component : Object {
		GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public bool CompareTag (string tag) { return owner.CompareTag (tag); }
		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public T GetComponentInParent<T> () { return owner.GetComponentInParent<T> (); }

		internal Component CloneTo (GameObject copy) {
			Component c = (Component)MemberwiseClone ();
			c.owner = copy;
			c.awoken = c.started = false;
			return c;
		}

		internal void Wake () {
			if (awoken) return;
			awoken = true;
			Message ("Awake");
		}

		// Unity finds a script's messages by name; an exception is logged and the frame goes on.
		internal void Message (string method, params object[] args) {
			for (Type t = GetType (); t != typeof (Component); t = t.BaseType) {
				MethodInfo m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
				if (m == null) continue;
				try {
					m.Invoke (this, args);
				} catch (TargetInvocationException e) {
					Debug.Log (e.InnerException);
				}
				return;
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (p => p.owner == this && p.method == methodName);
		}

		public Coroutine StartCoroutine (string methodName) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return Engine.Begin (this, methodName, (IEnumerator)m.Invoke (this, null));
		}

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.Begin (this, null, routine); }

		public void StopCoroutine (string methodName) {
			foreach (Coroutine c in Engine.routines.Where (c => c.owner == this && c.method == methodName)) c.done = true;
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal string method;
		internal IEnumerator routine;
		internal float due;
		internal int frame;
		internal bool endOfFrame, done;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame {}
}
