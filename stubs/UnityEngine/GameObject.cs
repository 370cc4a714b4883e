// Stands in for the Unity engine: game objects and their components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component { }

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		// Stand-in textures hold no native memory, so there is nothing to release.
		public static void Destroy(object obj) { }

		public void StartCoroutine(System.Collections.IEnumerator routine) { PlayerLoop.Step(routine); }
	}

	public class Canvas : Behaviour { }

	public class AudioSource : Behaviour
	{
		public void Play() { Debug.Log("click sounded"); }
	}

	public class Material
	{
		public string name;

		public Material(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public class Renderer : Component
	{
		Material[] kept = new Material[0];

		// Like the engine's, the getter hands back a copy; a change shows only once assigned back.
		public Material[] materials
		{
			get { return (Material[])kept.Clone(); }
			set { kept = (Material[])value.Clone(); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SocialPlatforms { }
