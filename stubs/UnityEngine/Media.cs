// Stand-in for the Unity engine: what a player sees or hears is kept as state and drawn by nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A blank placeholder known by its name.
	/// </summary>
	public class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// Keeps its parameters; the animation clips themselves are not played.
	/// </summary>
	public class Animator : Behaviour
	{
		private SortedDictionary<string, object> m_Parameters = new SortedDictionary<string, object>();
		public float speed = 1f;

		public void SetBool (string name, bool value)
		{
			m_Parameters[name] = value;
		}

		public bool GetBool (string name)
		{
			object value;
			return m_Parameters.TryGetValue(name, out value) && (bool)value;
		}

		public void SetInteger (string name, int value)
		{
			m_Parameters[name] = value;
		}

		public int GetInteger (string name)
		{
			object value;
			return m_Parameters.TryGetValue(name, out value) ? (int)value : 0;
		}

		internal override void Copied ()
		{
			m_Parameters = new SortedDictionary<string, object>(m_Parameters);
		}

		public override string ToString ()
		{
			string s = "";
			foreach (KeyValuePair<string, object> p in m_Parameters) s += p.Key + "=" + p.Value + " ";
			return s + "speed=" + speed;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Pause ()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; }
	}
}
