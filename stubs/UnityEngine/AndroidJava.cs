// Stand-in for the Unity engine's bridge to Android Java: a Java class name reaches the C# class in
// stubs/ of that full name, and its members are reached by name.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal object m_Object;
		internal Type m_Class;

		internal AndroidJavaObject (object obj)
		{
			m_Object = obj;
			m_Class = obj == null ? null : obj.GetType();
		}

		public T Call<T> (string methodName, params object[] args)
		{
			return Wrap<T>(Invoke(m_Object, methodName, args));
		}

		/// <summary>
		/// AndroidJavaObject arguments are unwrapped; the method is found by name and argument count.
		/// </summary>
		internal object Invoke (object target, string methodName, object[] args)
		{
			object[] plain = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				AndroidJavaObject j = args[i] as AndroidJavaObject;
				plain[i] = j != null ? j.m_Object : args[i];
			}
			foreach (MethodInfo m in m_Class.GetMethods())
			{
				if (m.Name == methodName && m.GetParameters().Length == args.Length) return m.Invoke(target, plain);
			}
			throw new MissingMethodException(m_Class.FullName, methodName);
		}

		internal static T Wrap<T> (object value)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base(null)
		{
			m_Class = typeof(AndroidJavaClass).Assembly.GetType(className, true);
		}

		public T GetStatic<T> (string fieldName)
		{
			return Wrap<T>(m_Class.GetField(fieldName).GetValue(null));
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return Wrap<T>(Invoke(null, methodName, args));
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Invoke(null, methodName, args);
		}
	}
}
