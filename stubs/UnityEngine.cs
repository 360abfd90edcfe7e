// A plain stand-in for the Unity engine: only the members that the book's scripts, the example and the tests call, on a scene kept in memory with no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	/// <summary>
	/// A rotation; Euler angles follow the engine's order, roll then pitch then yaw.
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360.0;
			Vector3 a = axis * (float)(Math.Sin(half) / axis.magnitude);
			return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(half));
		}

		internal static Quaternion Euler(Vector3 e)
		{
			return AngleAxis(e.y, Vector3.up) * AngleAxis(e.x, new Vector3(1, 0, 0)) * AngleAxis(e.z, new Vector3(0, 0, 1));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}

		/// <summary>
		/// Each angle in degrees, read back in 0 to 360.
		/// </summary>
		internal Vector3 eulerAngles
		{
			get
			{
				double pitch = Math.Asin(Math.Max(-1.0, Math.Min(1.0, -2.0 * (y * z - w * x))));
				double yaw = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
				double roll = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}

		static float Degrees(double radians)
		{
			float d = (float)(((radians * 180.0 / Math.PI) % 360.0 + 360.0) % 360.0);
			return d >= 360.0f ? 0.0f : d;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction * (1.0f / direction.magnitude);
		}

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct Plane
	{
		Vector3 normal;
		float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal * (1.0f / inNormal.magnitude);
			distance = -Vector3.Dot(normal, inPoint);
		}

		public bool Raycast(Ray ray, out float enter)
		{
			float along = Vector3.Dot(ray.direction, normal);
			enter = 0.0f;
			if(Math.Abs(along) < 1e-6f)
			{
				return false;
			}
			enter = -(Vector3.Dot(ray.origin, normal) + distance) / along;
			return enter > 0.0f;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled collider of the scene whose sphere the ray enters.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach(Collider c in Engine.Colliders())
			{
				Vector3 oc = ray.origin - c.transform.position;
				float b = Vector3.Dot(oc, ray.direction);
				float d = b * b - (Vector3.Dot(oc, oc) - c.radius * c.radius);
				if(d < 0)
				{
					continue;
				}
				float t = -b - (float)Math.Sqrt(d);
				if(t < 0)
				{
					t = -b + (float)Math.Sqrt(d);
				}
				if(t >= 0 && t < nearest)
				{
					nearest = t;
					hitInfo.transform = c.transform;
					hitInfo.collider = c;
					hitInfo.point = ray.GetPoint(t);
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = go.Copy(null);
			clone.name = go.name + "(Clone)";
			Engine.Write("spawn " + clone.name);
			return original is GameObject ? (Object)clone : clone.transform;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : (Transform)clone;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Takes a GameObject and its children out of the scene at once, or a component off its
		/// object; their coroutines, invokes and tweens stop. A second call does nothing.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Component c = obj as Component;
			if(c != null)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject go = (GameObject)obj;
			if(!go.inScene)
			{
				return;
			}
			Engine.Write("destroy " + go.name);
			go.transform.parent = null;
			Engine.Leave(go);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(go => go.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.scene.Find(go => go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(go => go.tag == tag).ToArray();
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components)
			{
				if(c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// Calls the method of that name on each MonoBehaviour of this object, with the value when
		/// the method takes one parameter and without it when it takes none.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach(Component c in components.ToArray())
			{
				if(c is MonoBehaviour)
				{
					Engine.Call((MonoBehaviour)c, methodName, value);
				}
			}
		}

		/// <summary>
		/// A copy of this object, its components and its children, put into the scene.
		/// </summary>
		internal GameObject Copy(Transform parent)
		{
			GameObject go = (GameObject)MemberwiseClone();
			go.components = new List<Component>();
			foreach(Component c in components)
			{
				go.components.Add(c.CopyTo(go));
			}
			go.transform = go.GetComponent<Transform>();
			go.transform.children = new List<Transform>();
			go.transform.parent = parent;
			go.inScene = true;
			Engine.scene.Add(go);
			foreach(Transform child in transform.children)
			{
				child.gameObject.Copy(go.transform);
			}
			return go;
		}
	}

	public class Component : Object
	{
		internal bool destroyed;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }

		internal virtual Component CopyTo(GameObject go)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs to the first yield at once; null then waits a frame and WaitForSeconds its time.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Engine.Routine { owner = this, it = routine });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(r => r.owner == this && r.method == methodName);
		}

		internal override Component CopyTo(GameObject go)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo(go);
			b.started = false;
			return b;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Position and rotation in world space; moving an object moves its children with it.
	/// </summary>
	public class Transform : Component
	{
		Vector3 pos;
		internal Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform above;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return above; }
			set
			{
				if(above != null)
				{
					above.children.Remove(this);
				}
				above = value;
				if(value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			get { return pos; }
			set
			{
				Vector3 by = value - pos;
				pos = value;
				foreach(Transform child in children)
				{
					child.position = child.position + by;
				}
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		/// <summary>
		/// Turns forward to the point, with no roll.
		/// </summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - pos;
			double yaw = Math.Atan2(d.x, d.z) * 180.0 / Math.PI;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180.0 / Math.PI;
			rotation = Quaternion.Euler(new Vector3((float)pitch, (float)yaw, 0));
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (pos - point);
			rotation = q * rotation;
		}
	}

	public class Renderer : Component
	{
		bool shown = true;

		public bool enabled
		{
			get { return shown; }
			set
			{
				shown = value;
				Engine.Write((value ? "show " : "hide ") + name);
			}
		}
	}

	/// <summary>
	/// A sphere round the object's position.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class AnimationState
	{
		public float time;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if(!states.TryGetValue(name, out s))
				{
					states[name] = s = new AnimationState();
				}
				return s;
			}
		}

		public void Play()
		{
			Engine.Write("animation " + name);
		}

		public void Play(string animation)
		{
			Engine.Write("animation " + animation);
		}

		/// <summary>
		/// Stops and rewinds every clip.
		/// </summary>
		public void Stop()
		{
			foreach(AnimationState s in states.Values)
			{
				s.time = 0;
			}
		}

		internal override Component CopyTo(GameObject go)
		{
			Animation a = (Animation)base.CopyTo(go);
			a.states = new Dictionary<string, AnimationState>();
			foreach(KeyValuePair<string, AnimationState> s in states)
			{
				a.states[s.Key] = new AnimationState { time = s.Value.time };
			}
			return a;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public enum AudioRolloffMode { Linear }

	/// <summary>
	/// Sounds have no length here: what plays goes on until Pause or Stop.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public AudioRolloffMode rolloffMode;
		public float volume = 1.0f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// The clip's name, or the object's when it has none.
		/// </summary>
		string Heard { get { return clip != null ? clip.name : name; } }

		public void Play()
		{
			isPlaying = true;
			Engine.Write("sound " + Heard);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Engine.Write("sound " + clip.name);
		}

		public void Pause()
		{
			isPlaying = false;
			Engine.Write("pause " + Heard);
		}

		public void Stop()
		{
			isPlaying = false;
			Engine.Write("stop " + Heard);
		}
	}

	/// <summary>
	/// A camera that looks along its forward; a screen point is that far along its right and up.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go != null ? go.camera : null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + transform.right * position.x + transform.up * position.y, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Vector3.Dot(d, transform.right), Vector3.Dot(d, transform.up), Vector3.Dot(d, transform.forward));
		}
	}

	public enum KeyCode { None, Escape }

	/// <summary>
	/// The host sets the pointer, button 0 and the held key before each frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool buttonHeld;
		public static KeyCode keyHeld;
		internal static bool wasHeld;

		public static bool GetMouseButton(int button) { return button == 0 && buttonHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonHeld && !wasHeld; }
		public static bool GetKey(KeyCode key) { return key == keyHeld; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>
		/// The stand-in plays an Android device.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void Quit()
		{
			Engine.Write("quit");
			Engine.quit = true;
		}

		/// <summary>
		/// Opens nothing; the address goes to the log.
		/// </summary>
		public static void OpenURL(string url)
		{
			Engine.Write("open " + url);
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.level = index;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The prefab the host registered under that path, else a blank placeholder of that name.
		/// </summary>
		public static Object Load(string path)
		{
			GameObject go;
			if(!Engine.resources.TryGetValue(path, out go))
			{
				go = new GameObject(path);
				go.AddComponent(typeof(Renderer));
				go.AddComponent(typeof(Collider));
				go.AddComponent<AudioSource>().clip = new AudioClip(path);
				Engine.resources[path] = Engine.Prefab(go);
			}
			return go;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The host's side of the engine: the scene, the frame loop and the log.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			public double wake;
			public int frame;
		}

		internal class Repeat
		{
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		/// <summary>
		/// Every sound played, animation played, renderer shown or hidden, object spawned or
		/// destroyed, move ended, address opened, level loaded, quit and script error, a line each.
		/// </summary>
		public static readonly List<string> log = new List<string>();
		public static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		public static bool quit;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Repeat> invokes = new List<Repeat>();
		internal static double time;
		internal static int level = -1;
		static int frame;
		static Action<int> builder;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Starts afresh with level 0 from the builder, which Application.LoadLevel runs again.
		/// </summary>
		public static void Open(Action<int> levelBuilder)
		{
			log.Clear();
			resources.Clear();
			scene.Clear();
			routines.Clear();
			invokes.Clear();
			touching.Clear();
			time = 0;
			frame = 0;
			level = -1;
			quit = false;
			Input.buttonHeld = Input.wasHeld = false;
			Input.keyHeld = KeyCode.None;
			builder = levelBuilder;
			builder(0);
		}

		/// <summary>
		/// Takes an object and its children out of the scene, to be instantiated later.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			Leave(go);
			return go;
		}

		/// <summary>
		/// Runs one frame of that length: Starts, Updates, due coroutines and invokes, triggers,
		/// then a pending level load.
		/// </summary>
		public static void Frame(float seconds)
		{
			frame++;
			time += seconds;
			Time.deltaTime = seconds;
			List<MonoBehaviour> all = Behaviours();
			foreach(MonoBehaviour b in all)
			{
				if(!b.started && b.enabled && Live(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach(MonoBehaviour b in all)
			{
				if(b.started && b.enabled && Live(b))
				{
					Call(b, "Update", null);
				}
			}
			foreach(Routine r in routines.ToArray())
			{
				if(!Live(r.owner))
				{
					routines.Remove(r);
				}
				else if(frame > r.frame && time >= r.wake)
				{
					routines.Remove(r);
					Step(r);
				}
			}
			foreach(Repeat r in invokes.ToArray())
			{
				while(invokes.Contains(r) && Live(r.owner) && time >= r.next)
				{
					r.next += r.rate;
					Call(r.owner, r.method, null);
				}
			}
			Triggers();
			Input.wasHeld = Input.buttonHeld;
			if(level >= 0)
			{
				Write("load level " + level);
				foreach(GameObject go in scene)
				{
					go.inScene = false;
				}
				scene.Clear();
				routines.Clear();
				invokes.Clear();
				touching.Clear();
				int index = level;
				level = -1;
				builder(index);
			}
		}

		internal static void Write(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}

		internal static void Leave(GameObject go)
		{
			go.inScene = false;
			scene.Remove(go);
			foreach(Transform child in go.transform.children)
			{
				Leave(child.gameObject);
			}
		}

		static bool Live(Component c)
		{
			return !c.destroyed && c.gameObject.inScene;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach(GameObject go in scene)
			{
				foreach(Component c in go.components)
				{
					if(c is MonoBehaviour)
					{
						all.Add((MonoBehaviour)c);
					}
				}
			}
			return all;
		}

		internal static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach(GameObject go in scene)
			{
				Collider c = go.collider;
				if(c != null && c.enabled)
				{
					all.Add(c);
				}
			}
			return all;
		}

		/// <summary>
		/// Sends OnTriggerEnter to both objects when two enabled colliders, one at least a
		/// trigger, start to overlap.
		/// </summary>
		static void Triggers()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> enter = new List<(Collider, Collider)>();
			for(int i = 0; i < all.Count; i++)
			{
				for(int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if((a.isTrigger || b.isTrigger) && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
					{
						now.Add((a, b));
						now.Add((b, a));
						if(!touching.Contains((a, b)))
						{
							enter.Add((a, b));
						}
					}
				}
			}
			touching = now;
			foreach((Collider a, Collider b) in enter)
			{
				if(a.gameObject.inScene && b.gameObject.inScene)
				{
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			}
		}

		internal static void Step(Routine r)
		{
			try
			{
				if(r.it.MoveNext())
				{
					WaitForSeconds w = r.it.Current as WaitForSeconds;
					r.wake = time + (w != null ? w.seconds : 0);
					r.frame = frame;
					routines.Add(r);
				}
			}
			catch(Exception e)
			{
				Write("error: " + e.Message);
			}
		}

		/// <summary>
		/// Calls a method by name, public or not, passing the value when it takes one parameter;
		/// a script's exception goes to the log, as the engine's console shows it.
		/// </summary>
		internal static void Call(MonoBehaviour b, string name, object value)
		{
			for(Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if(m == null)
				{
					continue;
				}
				try
				{
					m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { value } : null);
				}
				catch(TargetInvocationException e)
				{
					Write("error: " + e.InnerException.Message);
				}
				return;
			}
		}
	}
}
