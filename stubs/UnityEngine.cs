// A plain stand-in for the game engine's members that the scripts call, with the least state that the
// example needs to drive them and to show what happened. It is not the engine: nothing is drawn, played
// or simulated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Takes the object out of the scene.
		public static void Destroy(Object obj)
		{
			GameObject.scene.Remove(obj as GameObject);
		}

		// Makes a copy of a transform's object at that place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Transform copy = new GameObject(original.name + "(Clone)").transform;
			copy.position = position;
			copy.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		// The live objects of the scene.
		public static List<GameObject> scene = new List<GameObject>();

		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(o => o.name == name);
		}

		// Gives this object's component of the type, made the first time it is asked for.
		public T GetComponent<T>() where T : Component, new()
		{
			T component = components.OfType<T>().FirstOrDefault();
			if (component == null)
			{
				component = new T();
				component.name = name;
				component.gameObject = this;
				components.Add(component);
			}
			return component;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public Light light { get { return GetComponent<Light>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }

		public Light light { get { return gameObject.light; } }

		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }

		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		Transform parentTransform;

		public Vector3 localPosition;

		public Vector3 eulerAngles;

		public Vector3 localScale = new Vector3(1, 1, 1);

		// A child's position follows its parent's.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 kept = position;
				parentTransform = value;
				position = kept;
			}
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		// Turns the angles to face the target: x is the pitch, y the heading, in degrees from 0 to 360.
		public void LookAt(Transform target)
		{
			Vector3 to = target.position - position;
			double pitch = -Math.Atan2(to.y, Math.Sqrt(to.x * to.x + to.z * to.z)) * 180 / Math.PI;
			double heading = Math.Atan2(to.x, to.z) * 180 / Math.PI;
			eulerAngles = new Vector3((float)(pitch + 360) % 360, (float)(heading + 360) % 360, 0);
		}
	}

	public class Camera : Behaviour
	{
		public float depth;
	}

	public class Light : Behaviour
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Animation : Behaviour
	{
		// The clip that plays.
		public string clip;

		public void Play(string name)
		{
			clip = name;
		}

		public void CrossFade(string name)
		{
			clip = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Collider : Component
	{
		// A property, as Boo's helper sets it by name.
		public bool isTrigger { get; set; }
	}

	public class Material : Object
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.####}, {1:0.####}, {2:0.####})", r, g, b);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	// Answered from what the example says is pressed in the current frame.
	public static class Input
	{
		public static string heldKey;

		public static bool mouseDown;

		public static bool mouseUp;

		public static bool GetKey(string name)
		{
			return name == heldKey;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		// "Fire1" is the left button.
		public static bool GetButtonDown(string name)
		{
			return name == "Fire1" && mouseDown;
		}
	}

	// Advanced by the example each frame.
	public static class Time
	{
		public static float deltaTime;

		public static float time;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// In [0, 1).
		public static float value { get { return generator.Next(1 << 24) / (float)(1 << 24); } }
	}

	// Recorded for the example to read.
	public static class Application
	{
		public static bool quitCalled;

		public static string levelAsked;

		public static void Quit()
		{
			quitCalled = true;
		}

		public static void LoadLevel(string name)
		{
			levelAsked = name;
		}
	}

	public static class RenderSettings
	{
		public static Color fogColor;

		public static Material skybox;
	}

	public static class Screen
	{
		public static bool showCursor = true;
	}
}
