// Stands in for the Unity engine: only the members that the game's scripts call, doing the real work.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		// A new object at position, with the original's tag and a copy of each of its components
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var from = (GameObject)original;
			var copy = new GameObject { tag = from.tag };
			copy.transform.position = position;
			foreach (var c in from.components) {
				var part = (Component)c.MemberwiseClone();
				part.gameObject = copy;
				if (part is Renderer r) r.material = new Material { color = r.material.color };
				copy.components.Add(part);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public static List<GameObject> loaded = new();
		public List<Component> components = new();
		public string tag = "Untagged";
		public int layer;
		public Transform transform = new();

		public GameObject() {
			loaded.Add(this);
		}

		/// <summary>
		/// A tag that no object has gives null in this stub, and so does a tag that is not defined,
		/// unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) => loaded.Find(g => g.tag == tag);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		// Calls the method so named, private or not, on each component that has it
		public void SendMessage(string methodName, object value = null) {
			foreach (var c in components.ToArray()) {
				var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform {
		public Vector3 position;
	}

	public record struct Vector3(float x, float y, float z) {
		public static float Distance(Vector3 a, Vector3 b) =>
			MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

		// Moves by at most maxDistanceDelta, never past target
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dist = Distance(current, target);
			if (dist <= maxDistanceDelta) return target;
			float f = maxDistanceDelta / dist;
			return new Vector3(current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f, current.z + (target.z - current.z) * f);
		}

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion {
		public static Quaternion identity => new();
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color white => new(1, 1, 1, 1);
	}

	public class Material {
		public Color color = Color.white;
	}

	public struct Bounds {
		public Vector3 center;
	}

	public class Renderer : Component {
		public Material material = new();
		/// <summary>
		/// The bounds here are only a centre, equal to the object's position, unlike Unity, which
		/// derives them from the rendered mesh.
		/// </summary>
		public Bounds bounds => new() { center = transform.position };
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
	}

	public class Collider2D : Component {
	}

	public static class Random {
		static readonly System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	// Set by the host each frame
	public static class Time {
		public static float time, deltaTime;
	}

	public static class Input {
		// The keys that the host holds down
		public static HashSet<string> held = new();
		public static bool GetKey(string name) => held.Contains(name);
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public record struct Rect(float x, float y, float width, float height);

	public static class GUI {
		// Where the host clicked, if it did
		public static Vector3? click;
		static readonly Stack<Rect> groups = new();

		public static void BeginGroup(Rect position) => groups.Push(position);
		public static void EndGroup() => groups.Pop();

		public static bool Button(Rect position, string text) {
			float x = position.x + groups.Sum(g => g.x), y = position.y + groups.Sum(g => g.y);
			return click is Vector3 c && c.x >= x && c.x < x + position.width && c.y >= y && c.y < y + position.height;
		}
	}

	public static class GUILayout {
		public static void BeginArea(Rect screenRect) => GUI.BeginGroup(screenRect);
		public static void EndArea() => GUI.EndGroup();
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			// This stub only forgets every object and stores the name, so no scene is built,
			// unlike Unity, which loads the level's objects.
			GameObject.loaded.Clear();
			loadedLevelName = name;
		}
	}

	public class WaitForSeconds {
		/// <summary>
		/// The seconds are ignored in this stub, unlike Unity, where yielding this in a coroutine
		/// waits that long.
		/// </summary>
		public WaitForSeconds(float seconds) {
		}
	}
}

namespace UnityScript.Lang {
	public class Array {
		readonly List<object> items = new();

		public int length {
			get => items.Count;
			set => items.RemoveRange(value, items.Count - value);
		}

		public void Push(object value) => items.Add(value);

		public object Pop() {
			object last = items[^1];
			items.RemoveAt(items.Count - 1);
			return last;
		}

		public override string ToString() => string.Join(",", items);
	}
}
