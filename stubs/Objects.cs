// Stand-in for the Unity engine (not the engine itself): objects, components and the plain physics
// that the game's scripts use. No renderer, no audio device and no physics engine stand behind them:
// a Collider is an axis-aligned box centred on its transform and sized by localScale, and a child
// follows its parent's position but not its rotation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		/// <summary>True only while the object exists and is not destroyed.</summary>
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !Alive(a) && !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>A GameObject leaves the scene, with its children, at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) Host.doomed.Add(go); else if (!ReferenceEquals(obj, null)) obj.destroyed = true;
		}

		public static void DestroyObject(Object obj) { Destroy(obj); }

		/// <summary>
		/// Clones the GameObject (or the one the component sits on) with its children and components
		/// into the scene, wakes its behaviours and returns the clone of the type given.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var clones = new Dictionary<Object, Object>();
			GameObject clone = source.Clone(null, clones);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var behaviour in clones.Values.OfType<MonoBehaviour>().ToList()) Host.Awake(behaviour);
			return clones[original];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Host.scene.FirstOrDefault(go => go.name == name && go);
		}

		/// <summary>Adds the components that its RequireComponent attributes name first.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>Calls the method on every MonoBehaviour of this object that has one.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(behaviour, methodName, value, out _);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> clones)
		{
			var clone = new GameObject(name) { tag = tag };
			clones[this] = clone;
			clones[transform] = clone.transform;
			clone.transform.position = transform.position;
			clone.transform.rotation = transform.rotation;
			clone.transform.localScale = transform.localScale;
			clone.transform.parent = parent;
			foreach (var component in components.Where(c => c != transform))
			{
				var copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				clones[component] = copy;
			}
			foreach (Transform child in transform) child.gameObject.Clone(clone.transform, clones);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 worldPosition;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Moving a transform moves its children by as much.</summary>
		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (var child in children) child.position += delta;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void DetachChildren() { foreach (var child in children.ToList()) child.parent = null; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Time.time + time)); }
		public static void print(object message) { Debug.Log(message); }

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera on the object tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return Host.scene.Where(go => go && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c); }
		}
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
		internal override Component Copy()
		{
			var copy = (Renderer)base.Copy();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Collider : Behaviour { }

	[Flags]
	public enum CollisionFlags { None = 0, CollidedBelow = 4 }

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public class Collision { }

	public class CharacterController : Collider
	{
		/// <summary>The last move over deltaTime.</summary>
		public Vector3 velocity;

		/// <summary>
		/// Moves the transform; where its feet (its position) cross or rest on the top of another
		/// active object's enabled collider, within that box's x and z, it stops there and reports
		/// the hit. No walls and no slopes.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 from = transform.position, to = from + motion;
			GameObject below = null;
			float top = float.MinValue;
			foreach (var other in Host.scene)
			{
				Collider box = other.collider;
				if (other == gameObject || !box || !box.enabled) continue;
				Vector3 centre = other.transform.position, half = other.transform.localScale / 2;
				float boxTop = centre.y + half.y;
				if (Math.Abs(to.x - centre.x) <= half.x && Math.Abs(to.z - centre.z) <= half.z
					&& from.y >= boxTop - 1e-4f && to.y <= boxTop && boxTop > top)
				{
					top = boxTop;
					below = other;
				}
			}
			if (below) to.y = top;
			transform.position = to;
			velocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector3.zero;
			if (!below) return CollisionFlags.None;
			gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = below, collider = below.collider }, SendMessageOptions.DontRequireReceiver);
			return CollisionFlags.CollidedBelow;
		}
	}

	/// <summary>No gravity: AddForce adds force × deltaTime to velocity, and each frame moves it by velocity × deltaTime.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public class AudioClip : Object { }

	/// <summary>No audio device: what is played is recorded in played.</summary>
	public class AudioSource : Behaviour
	{
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
		public void Stop() { }
		internal override Component Copy()
		{
			var copy = (AudioSource)base.Copy();
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public class AnimationClip : Object { }

	public enum WrapMode { Default = 0, ClampForever = 8 }

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public WrapMode wrapMode;
		public bool enabled;
	}

	/// <summary>One AnimationState per clip name; only the enabled one plays.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states.TryGetValue(name, out var state) ? state : null; } }
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName }; }
		public void CrossFade(string animation) { foreach (var state in states.Values) state.enabled = state.name == animation; }
		public void Stop() { foreach (var state in states.Values) state.enabled = false; }

		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Value.name, speed = s.Value.speed, wrapMode = s.Value.wrapMode });
			return copy;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;

		/// <summary>
		/// True where the screen point (pixels, y up) lies in (position.x × Screen.width +
		/// pixelInset.x, position.y × Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).
		/// </summary>
		public bool HitTest(Vector3 screenPosition, Camera camera)
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
