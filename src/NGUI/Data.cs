using System.Collections.Generic;

namespace NGUI
{
	/// <summary>
	/// A view model the UI binds to; its bindings are told when it changes.
	/// </summary>
	public class Data
	{
		private readonly List<IBinding> m_bindings = new List<IBinding>();

		public void AddBinding(IBinding binding)
		{
			if (!m_bindings.Contains(binding))
			{
				m_bindings.Add(binding);
			}
		}

		public void RemoveBinding(IBinding binding)
		{
			m_bindings.Remove(binding);
		}

		public void NotifyDataChange()
		{
			for (int i = 0; i < m_bindings.Count; i++)
			{
				m_bindings[i].OnDataChange();
			}
		}
	}
}
