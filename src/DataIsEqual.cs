using System.Reflection;

/// <summary>
/// Two data objects of the same type are equal when every public field is equal.
/// </summary>
public static class DataIsEqual
{
	public static bool IsEqual<T>(T srcData, T compData)
	{
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (!object.Equals(f.GetValue(srcData), f.GetValue(compData)))
			{
				return false;
			}
		}
		return true;
	}
}
