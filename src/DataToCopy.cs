using System.Reflection;

/// <summary>
/// Copies every public field of one data object into another of the same type.
/// </summary>
public static class DataToCopy
{
	public static void Clone<T>(T toData, T fromData)
	{
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			f.SetValue(toData, f.GetValue(fromData));
		}
	}
}
