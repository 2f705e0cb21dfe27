using System;
using System.Reflection;

namespace MOBAProtocol
{
	/// <summary>
	/// Base of the protocol's data classes: construct() sets every field back to what a new
	/// message holds (numbers to zero, arrays and sub-messages fresh). A union (CSMsgReqBodyUnion,
	/// CSMsgResBody, the battle-server unions) holds each of its members ready to fill, and its
	/// construct(selector) also keeps which one is meant.
	/// </summary>
	public class ProtoData
	{
		public void construct()
		{
			object fresh = Activator.CreateInstance(GetType());
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				field.SetValue(this, field.GetValue(fresh));
			}
		}

		internal static T[] NewArray<T>(int count) where T : new()
		{
			T[] array = new T[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = new T();
			}
			return array;
		}
	}
}
