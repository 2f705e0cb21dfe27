/*
 * Joins its arguments in order with one StringBuilder; StrFormat passes straight to string.Format.
 */
using System.Text;

public static class StringMaker
{
	public static string StrCat(params object[] args)
	{
		StringBuilder sb = new StringBuilder();
		foreach (object o in args)
		{
			sb.Append(o);
		}
		return sb.ToString();
	}

	public static string StrFormat(string format, params object[] args)
	{
		return string.Format(format, args);
	}
}
