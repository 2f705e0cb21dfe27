/// <summary>
/// Small helpers shared by the game's code.
/// </summary>
public class Util
{
	/// <summary>
	/// Reads the first run of digits at or after index and leaves index just past it; gives 0, with index
	/// at the end, when there is none.
	/// </summary>
	public static int transferString2IntFrom(string str, ref int index)
	{
		if (index < 0)
		{
			index = 0;
		}
		while (index < str.Length && !char.IsDigit(str[index]))
		{
			index++;
		}
		int value = 0;
		while (index < str.Length && char.IsDigit(str[index]))
		{
			value = value * 10 + (str[index] - '0');
			index++;
		}
		return value;
	}
}
