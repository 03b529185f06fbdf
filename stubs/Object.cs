// Stand-in for Unity: the base of everything the engine holds, GameObject and Component.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		/* Marks the object; the engine removes it at the end of the frame. */
		public static void Destroy(GameObject obj)
		{
			obj.destroyed = true;
		}

		/* Keeps the object when a scene is loaded. */
		public static void DontDestroyOnLoad(GameObject obj)
		{
			obj.kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}
}
