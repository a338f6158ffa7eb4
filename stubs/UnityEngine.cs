// A plain stand-in for the Unity engine, which is not rebuilt here: only the UnityEngine members
// that the scripts, the iTween replacement and the example call. It renders nothing; the host
// (example/) builds the scene, sets the screen, the frame time and the touches, and calls the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static implicit operator bool(Object o) => o != null;
	}

	public class GameObject : Object
	{
		/// <summary>Every object of the scene, in the order made.</summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the method of that name, public or private, on each component.</summary>
		public void SendMessage(string methodName)
		{
			foreach (var component in components.ToList())
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
	}

	public class RectTransform : Transform { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>A pinhole camera looking along +z: the ray from its position through that screen point.</summary>
		public Ray ScreenPointToRay(Vector3 point)
		{
			float scale = (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
			var direction = new Vector3((point.x - Screen.width / 2f) * scale, (point.y - Screen.height / 2f) * scale, 1);
			return new Ray(transform.position, direction * (1 / Vector3.Distance(direction, new Vector3(0, 0, 0))));
		}
	}

	public class SphereCollider : Component
	{
		public float radius;
	}

	public struct RaycastHit
	{
		public SphereCollider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest collider of an active object that the ray meets ahead of its origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var gameObject in GameObject.all.Where(o => o.activeSelf))
			{
				var collider = gameObject.GetComponent<SphereCollider>();
				if (collider == null)
					continue;
				var offset = ray.origin - gameObject.transform.position;
				float along = Dot(offset, ray.direction);
				float square = along * along - Dot(offset, offset) + collider.radius * collider.radius;
				float distance = -along - (float)Math.Sqrt(square);
				if (square >= 0 && distance > 0 && distance < nearest)
				{
					nearest = distance;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}

		static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct Color
	{
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public static Color red => new Color(1, 0, 0);
		public static Color white => new Color(1, 1, 1);
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public Vector3 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	/// <summary>Prints each item; those between BeginHorizontal and EndHorizontal on one line.</summary>
	public static class GUILayout
	{
		/// <summary>The text of the button that the host clicks in this call, if any.</summary>
		public static string clicked;
		static string row;

		public static void Label(string text) => Show(text);

		public static bool Button(string text)
		{
			Show("[" + text + "]");
			return text == clicked;
		}

		public static void BeginHorizontal() => row = "";

		public static void EndHorizontal()
		{
			Console.WriteLine(row);
			row = null;
		}

		static void Show(string text)
		{
			if (row == null)
				Console.WriteLine(text);
			else
				row += (row == "" ? "" : " ") + text;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color;
	}
}

namespace UnityEngine.SceneManagement { }
