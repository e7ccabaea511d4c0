// Stands in for the Unity engine: its input, drawing, timing, settings and physics, with only the members that the menu and its example use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public static Vector3 zero;

		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	/// <summary>
	/// Only translation and scale: the menu rotates nothing.
	/// </summary>
	public struct Matrix4x4
	{
		private Vector3 translation;

		private Vector3 scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { translation = pos, scale = s };
		}

		public Vector3 MultiplyPoint(Vector3 point)
		{
			return new Vector3(translation.x + scale.x * point.x, translation.y + scale.y * point.y, translation.z + scale.z * point.z);
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return $"{x:0},{y:0} {width:0}x{height:0}";
		}
	}

	public struct Ray
	{
		public Vector3 origin;

		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static readonly List<Collider> colliders = new List<Collider>();

		/// <summary>
		/// Finds the nearest active sphere that the ray, its direction of length 1, enters within maxDistance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			foreach (SphereCollider collider in colliders)
			{
				Vector3 center = collider.gameObject.transform.position;
				float dx = center.x - ray.origin.x;
				float dy = center.y - ray.origin.y;
				float dz = center.z - ray.origin.z;
				float along = dx * ray.direction.x + dy * ray.direction.y + dz * ray.direction.z;
				float aside = dx * dx + dy * dy + dz * dz - along * along;
				float distance = along - (float)Math.Sqrt(collider.radius * collider.radius - aside);
				if (collider.gameObject.activeInHierarchy && aside <= collider.radius * collider.radius && distance >= 0 && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>
	/// What the host set for this frame: mousePosition counts from the bottom left of the screen.
	/// </summary>
	public static class Input
	{
		public static KeyCode keyDown;

		public static bool mouseDown;

		public static Vector3 mousePosition;

		public static string typed;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public class GUIStyle
	{
		public string name;
	}

	/// <summary>
	/// Keeps a line for each thing drawn, with its rectangle on the screen, counted from the top left.
	/// </summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static readonly List<string> drawn = new List<string>();

		private static Rect Draw(string what, Rect position)
		{
			Vector3 from = matrix.MultiplyPoint(new Vector3(position.x, position.y, (float)0));
			Vector3 to = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, (float)0));
			Rect screen = new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
			drawn.Add(what + " " + screen);
			return screen;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect screen = Draw("button " + style.name, position);
			return Input.mouseDown && screen.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, (float)0));
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			text = Input.typed ?? text;
			Draw("field " + style.name + " \"" + text + "\"", position);
			return text;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture " + image.name, position);
		}
	}

	public static class Screen
	{
		public static int width = 1280;

		public static int height = 800;

		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float timeScale = (float)1;

		public static float time;

		public static readonly List<(float due, MonoBehaviour target, string method)> pending = new List<(float, MonoBehaviour, string)>();

		/// <summary>
		/// Lets game time pass and calls each Invoke that falls due, in the order they fall due.
		/// </summary>
		public static void Pass(float seconds)
		{
			time += seconds;
			foreach (var call in pending.Where(call => call.due <= time).OrderBy(call => call.due).ToList())
			{
				pending.Remove(call);
				call.target.GetType().GetMethod(call.method).Invoke(call.target, null);
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// Set by LoadLevel; the host loads it once the frame is over.
		/// </summary>
		public static string levelToLoad;

		public static bool quit;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void Quit()
		{
			quit = true;
		}
	}

	/// <summary>
	/// Kept in the file the host names, a key and its value a line, or in memory when it names none.
	/// </summary>
	public static class PlayerPrefs
	{
		private static string path;

		private static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string file
		{
			set
			{
				path = value;
				values = File.Exists(value) ? File.ReadAllLines(value).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
			}
		}

		public static int GetInt(string key)
		{
			return int.Parse(GetString(key, "0"));
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue)
		{
			return values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
			if (path != null)
			{
				File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + pair.Value));
			}
		}
	}
}
