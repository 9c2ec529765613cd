// Stand-in for the Unity engine, which can't be had here: objects, components and behaviours, with
// only the members that the scripts and the start program call. Host does the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public static Object Instantiate (Object original)
		{
			return Host.Copy(original);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Host.Copy(original);
			Owner(copy).transform.position = position;
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Host.ms_Destroy.Add(Owner(obj));
		}

		public static void DestroyObject (Object obj)
		{
			Destroy(obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			Owner(target).m_Kept = true;
		}

		internal static GameObject Owner (Object obj)
		{
			return obj as GameObject ?? ((Component)obj).gameObject;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_Kept;
		internal bool m_Destroyed;
		public string tag = "Untagged";
		public Transform transform;

		/// <summary>
		/// The new object belongs to the current scene; Host.Prefab takes it out.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.ms_Objects.Add(this);
		}

		public bool activeSelf
		{
			get { return m_Active; }
		}

		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = m_Active;
			m_Active = value;
			if (value && !was) Host.Send(this, "OnEnable");
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			m_Components.Add(c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in m_Components) if (c is T) return c as T;
			return null;
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public void SendMessage (string methodName, object value)
		{
			Host.Send(this, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag(tag);
		}

		/// <summary>
		/// Called on a copy made by Instantiate, to stop sharing state with its original.
		/// </summary>
		internal virtual void Copied () {}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield at once; Host resumes it in later frames.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Host.Start(this, routine);
		}

		public void Invoke (string methodName, float time)
		{
			Host.Start(this, After(methodName, time));
		}

		private IEnumerator After (string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Host.Call(this, methodName);
		}

		public static void print (object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal float m_Seconds;

		public WaitForSeconds (float seconds)
		{
			m_Seconds = seconds;
		}
	}

	/// <summary>
	/// A parent carries its children by translation only.
	/// </summary>
	public class Transform : Component
	{
		private Vector3 m_Local;
		private Transform m_Parent;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			get { return m_Parent == null ? m_Local : m_Parent.position + m_Local; }
			set { m_Local = m_Parent == null ? value : value - m_Parent.position; }
		}

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 p = position;
				m_Parent = value;
				position = p;
			}
		}
	}
}
