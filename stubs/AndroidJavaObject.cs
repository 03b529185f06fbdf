// Stand-in for Unity's bridge to Java: a Java class is the C# class of the same full name
// among the loaded assemblies (the stand-ins in stubs/Android), called by name through reflection.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly object instance;
		readonly Type type;

		internal AndroidJavaObject(object instance, Type type)
		{
			this.instance = instance;
			this.type = type;
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Wrap<T>(Invoke(methodName, args));
		}

		public void Dispose()
		{
		}

		object Invoke(string methodName, object[] args)
		{
			return type.GetMethod(methodName).Invoke(instance, args);
		}

		/* Java objects come back wrapped, one by one in an array. */
		static T Wrap<T>(object result)
		{
			if (result != null && typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject(result, result.GetType());
			}
			if (result != null && typeof(T) == typeof(AndroidJavaObject[]))
			{
				return (T)(object)Array.ConvertAll((object[])result, o => new AndroidJavaObject(o, o.GetType()));
			}
			return (T)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(null, AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null))
		{
		}

		/* A class's static methods are called as an object's are, with no instance. */
		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Call<T>(methodName, args);
		}
	}
}
