// Stand-in for Unity's engine (UnityEngine), not Unity's code: the scene's objects, their
// components and the scripts' base class, with only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Copies the object with its children and components; references inside the copy
		/// to parts of the original point at the copy's own parts.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>())
				for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue(behaviour, Remap(field.GetValue(behaviour), map));
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Enter(copy);
			return map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				// The clone copies every field, private ones too. Arrays and any reference that is
				// not a list or a scene object stay shared with the original. Unity copies only
				// serialized fields and gives the copy its own arrays.
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, map).transform.Attach(copy.transform);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj)
				return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		/// <summary>Takes the object, or the component, away at once; null does nothing.</summary>
		public static void Destroy(Object obj)
		{
			// Unity waits until after the current frame's updates before it destroys anything.
			// Here an object drops out of the scene's list, and a component out of its object,
			// before the next line runs.
			if (obj is GameObject gameObject)
				Host.Leave(gameObject);
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, inScene;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Host.Wake(this);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Component AddComponent(string className) => AddComponent(Type.GetType("UnityEngine." + className));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			component.OnAdded();
			if (inScene)
				Host.Wake(this);
			return component;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;
		internal virtual void OnAdded() { }
	}

	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>The parent's position plus the local one: no parent is rotated or scaled.</summary>
		public Vector3 position
		{
			get => m_parent == null ? localPosition : m_parent.position + localPosition;
			set => localPosition = m_parent == null ? value : value - m_parent.position;
		}

		public Transform parent { get => m_parent; set => SetParent(value); }

		/// <summary>Keeps the world position, as Unity does.</summary>
		public void SetParent(Transform parent)
		{
			Vector3 world = position;
			m_parent?.children.Remove(this);
			m_parent = parent;
			parent?.children.Add(this);
			position = world;
		}

		/// <summary>Sets the parent and keeps the local position.</summary>
		internal void Attach(Transform parent)
		{
			Vector3 local = localPosition;
			SetParent(parent);
			localPosition = local;
		}

		public Transform GetChild(int index) => children[index];
		public int childCount => children.Count;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));

		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = Host.Method(GetType(), methodName);
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			return Host.Start(this, (IEnumerator)method.Invoke(this, arguments), methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(this, routine, null);

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine coroutine in Host.coroutines.Where(c => c.owner == this && c.methodName == methodName))
				coroutine.done = true;
		}
	}
}
