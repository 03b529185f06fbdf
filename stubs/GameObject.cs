// Stand-in for Unity: an object of the scene, holding its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal string name;
		internal bool destroyed, kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			foreach (var type in components)
			{
				AddComponent(type);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/* As in Unity, the new component wakes up at once. */
		Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			// Unlike Unity, which finds only active objects, this checks the name alone.
			return Engine.objects.Find(o => o.name == name);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var component in components.ToList())
			{
				Engine.Send(component, methodName, value);
			}
		}
	}
}
