using System.Collections.Generic;

namespace NGUI
{
	/// <summary>
	/// A bound value: setting a different value tells its listeners.
	/// </summary>
	public class Value<T>
	{
		private T m_value;
		public event NotifyValueChanged OnValueChanged;

		public Value()
		{
		}

		public Value(T value)
		{
			m_value = value;
		}

		public T GetValue()
		{
			return m_value;
		}

		public void SetValue(T value)
		{
			if (EqualityComparer<T>.Default.Equals(m_value, value))
			{
				return;
			}
			m_value = value;
			if (OnValueChanged != null)
			{
				OnValueChanged();
			}
		}
	}
}
