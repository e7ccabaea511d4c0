// Stands in for the Unity engine: its scene objects and components, with only the members that the menu and its example use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();

		public readonly Transform transform;

		public bool activeInHierarchy { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			activeInHierarchy = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		/// <summary>
		/// How far the object has turned in all, the sum of the angles given to RotateAround.
		/// </summary>
		public float turned;

		public void RotateAround(Vector3 axis, float angle)
		{
			turned += angle;
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void Invoke(string methodName, float time)
		{
			Time.pending.Add((Time.time + time, this, methodName));
		}
	}

	public class Texture : Object
	{
		public int width;

		public int height;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool loop;

		public AudioClip clip;

		public bool isPlaying;

		/// <summary>
		/// The one-shot clips started since the host last emptied this list.
		/// </summary>
		public readonly List<string> heard = new List<string>();

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
			heard.Clear();
		}

		public void PlayOneShot(AudioClip clip)
		{
			heard.Add(clip.name);
		}
	}

	public class Collider : Component
	{
		public Collider()
		{
			Physics.colliders.Add(this);
		}
	}

	public class SphereCollider : Collider
	{
		public float radius;
	}

	public class Camera
	{
		/// <summary>
		/// The camera looks straight into the screen along z from z = 0, one world unit a screen pixel.
		/// </summary>
		public static readonly Camera main = new Camera();

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, (float)0), new Vector3((float)0, (float)0, (float)1));
		}
	}
}
