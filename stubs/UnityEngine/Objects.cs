// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with Unity 4's shortcuts and real transform math. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead (Object o) { return (object)o == null || o.destroyed; }
		public static bool operator == (Object a, Object b) { return Dead (a) || Dead (b) ? Dead (a) && Dead (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead (o); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// Gives only the name, while Unity's ToString adds the type in brackets, as "Cube
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString () { return name; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			// Because of this cast, only a GameObject can be cloned here and a component throws
			// InvalidCastException, while Unity clones the component's whole object and returns
			// the copied component.
			GameObject copy = Clone ((GameObject)original, null, map);
			foreach (var c in map.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object v = f.GetValue (c) as Object;
						if ((object)v != null && map.ContainsKey (v))
							f.SetValue (c, map [v]);
					}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awake (copy);
			return copy;
		}

		static GameObject Clone (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject (source.name) { tag = source.tag, active = source.active };
			map [source] = go;
			map [source.transform] = go.transform;
			go.transform.SetParent (parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip (1)) {
				Component copy = c.Copy (go);
				go.components.Add (copy);
				map [c] = copy;
			}
			foreach (Transform child in source.transform.children)
				Clone (child.gameObject, go.transform, map);
			return go;
		}

		public static void Destroy (Object obj)
		{
			if (obj)
				Engine.destroyQueue.Add (obj);
		}

		public static Object FindObjectOfType (Type type)
		{
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).FirstOrDefault (c => type.IsInstanceOfType (c));
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.owner = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
			if (activeInHierarchy)
				Engine.Awake (this);
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }
		public Component GetComponent (Type type) { return components.FirstOrDefault (c => type.IsInstanceOfType (c)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.owner = this;
			components.Add (c);
			if (activeInHierarchy)
				Engine.Awake (this);
			return c;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public void SendMessage (string methodName, object value = null)
		{
			if (Engine.Send (this, methodName, value) == 0)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards (string methodName, object value = null)
		{
			int receivers = 0;
			for (Transform t = transform; t != null; t = t.parent)
				receivers += Engine.Send (t.gameObject, methodName, value);
			if (receivers == 0)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.IsAt (name));
		}

		public static GameObject FindWithTag (string tag)
		{
			// An undefined tag matches nothing and gives null in this stub, unlike Unity, which
			// throws for a tag that is not defined.
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag);
		}

		// A name, or a path of names from a parent down, as "excavatorcontrollers/pause".
		public bool IsAt (string path)
		{
			Transform t = transform;
			// A leading '/' fails here for a root object, since the empty first part still needs a
			// parent; in Unity it limits the search to root objects.
			foreach (string part in path.Split ('/').Reverse ()) {
				if (t == null || t.name != part)
					return false;
				t = t.parent;
			}
			return true;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Camera camera { get { return owner.camera; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }

		public T GetComponent<T> () where T : Component { return owner.GetComponent<T> (); }
		public Component GetComponent (string type) { return owner.GetComponent (type); }
		public void SendMessage (string methodName, object value = null) { owner.SendMessage (methodName, value); }
		public void SendMessageUpwards (string methodName, object value = null) { owner.SendMessageUpwards (methodName, value); }

		internal Component Copy (GameObject to)
		{
			var c = (Component)MemberwiseClone ();
			c.owner = to;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field here, so changing it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine (this, routine);
		}

		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			MethodInfo m = Engine.Method (GetType (), methodName);
			return StartCoroutine ((IEnumerator)m.Invoke (this, m.GetParameters ().Length == 1 ? new[] { value } : null));
		}
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				// World position and rotation are kept, but localScale is left as is; Unity also
				// adjusts the local scale to keep the world scale.
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent (value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent (Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
		}

		public Vector3 position {
			get { return parent != null ? parent.TransformPoint (localPosition) : localPosition; }
			set { localPosition = parent != null ? parent.InverseTransformPoint (value) : value; }
		}

		public Quaternion rotation {
			get { return parent != null ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent != null ? Quaternion.Inverse (parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 lossyScale { get { return parent != null ? Vector3.Scale (parent.lossyScale, localScale) : localScale; } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale (localScale, p);
			return parent != null ? parent.TransformPoint (local) : local;
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 d = Quaternion.Inverse (localRotation) * ((parent != null ? parent.InverseTransformPoint (p) : p) - localPosition);
			return new Vector3 (d.x / localScale.x, d.y / localScale.y, d.z / localScale.z);
		}

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }

		public void Translate (Vector3 translation) { position = position + TransformDirection (translation); }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }

		public void Translate (float x, float y, float z, Transform relativeTo)
		{
			position = position + relativeTo.TransformDirection (new Vector3 (x, y, z));
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			if (d.sqrMagnitude > 0)
				rotation = Quaternion.LookRotation (d, Vector3.up);
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is discarded and AddComponent adds nothing for it, while Unity adds the
		/// required component too.
		/// </summary>
		public RequireComponent (Type type) { }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}
