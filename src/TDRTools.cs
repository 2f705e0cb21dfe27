using System;
using System.Text;

/// <summary>
/// Text in the protocol's zero-ended UTF-8 byte arrays.
/// </summary>
public class TDRTools
{
	public static string byteToStr(byte[] bytes)
	{
		if (bytes == null)
		{
			return string.Empty;
		}
		int length = Array.IndexOf(bytes, (byte)0);
		return Encoding.UTF8.GetString(bytes, 0, length < 0 ? bytes.Length : length);
	}

	// A table's "0" stands for no text.
	public static string replaceZero(string text)
	{
		return text == "0" ? string.Empty : text;
	}

	public static byte[] strToByte(string text)
	{
		return Encoding.UTF8.GetBytes(text ?? string.Empty);
	}
}
