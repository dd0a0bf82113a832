// Stand-in for Unity's UnityEngine.Object, GameObject, Component and the object registry the engine keeps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		/// <summary>A component is named after its GameObject.</summary>
		public string name
		{
			get { return this is Component c ? c.gameObject.name : objectName; }
			set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
		}

		/// <summary>
		/// A destroyed object still converts to true in this stub, unlike Unity, where a destroyed
		/// object compares equal to null and converts to false.
		/// </summary>
		public static implicit operator bool(Object obj) => obj != null;

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Components on inactive GameObjects are found here, unlike Unity, whose FindObjectsOfType
		/// skips inactive objects by default.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in GameObject.all)
				foreach (Component c in go.components)
					if (c is T t) found.Add(t);
			return found.ToArray();
		}

		/// <summary>
		/// Removal happens at once in this stub, unlike Unity, which destroys the object after the
		/// current frame's Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (obj is Component c && !(obj is Transform)) go.components.Remove(c);
			else GameObject.all.Remove(go);
		}

		// Scenes are never unloaded by this stand-in, so every object already outlives a scene load.
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => all.Find(go => go.name == name && go.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray()) c.Awaken();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy) component.Awaken();
			return component;
		}

		public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;

		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>Calls the named method, private or not, on each component that has one, as Unity does.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray()) c.Call(methodName);
		}
	}

	public class Component : Object
	{
		bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		internal void Awaken()
		{
			if (awoken) return;
			awoken = true;
			Call("Awake");
		}

		internal void Call(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		/// <summary>Runs the routine to its first yield at once; each later frame resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) coroutines.Add(routine);
			return new Coroutine();
		}
	}

	public class Coroutine { }

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
	}
}
