// Stand-in for the Unity engine's UI button: Host.Release invokes onClick when the tap lands on the
// button's collider.
using System;

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private Action m_Calls;

			public void AddListener (Action call)
			{
				m_Calls += call;
			}

			public void Invoke ()
			{
				if (m_Calls != null) m_Calls();
			}
		}
	}
}
