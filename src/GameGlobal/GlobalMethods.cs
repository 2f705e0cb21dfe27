/*
 * Static helpers: regex checks on phone and email text, single-bit reads and writes on an int,
 * lenient number parsing that logs and falls back instead of throwing, wrappers over DataToCopy
 * and DataIsEqual, and parsing of "H:M" and "H:M-H:M" strings into seconds. The time parsers throw
 * ArgumentException rather than fall back.
 */
using System;
using System.Text.RegularExpressions;

namespace GameGlobal
{
	public class GlobalMethods
	{
		public static bool IsTelephone(string str_telephone)
		{
			// Accepts an optional dashed area prefix such as "010-12345678", or a parenthesized
			// one such as "(010)12345678".
			return Regex.IsMatch(str_telephone, "^(\\d{3,4}-)?\\d{6,12}$|^(\\(\\d{3,4}\\))?\\d{6,8}$");
		}

		public static bool IsHandset(string str_handset)
		{
			// Anchored only at the start, so any string that begins with 11 to 15 digits matches,
			// trailing text included.
			return Regex.IsMatch(str_handset, "^\\d{11,15}");
		}

		public static bool IsEmail(string str_Email)
		{
			// Unanchored, so it matches when the pattern appears anywhere in the string.
			return Regex.IsMatch(str_Email, "\\w{1,}@\\w{1,}\\.\\w{1,}");
		}

		/// <summary>
		/// Value 5 with index 2 gives mask 4, so the result is true.
		/// </summary>
		public static bool GetBitValue(int value, ushort index)
		{
			if (index > 31)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			int num = 1 << index;
			return (value & num) == num;
		}

		/// <summary>
		/// SetBitValue(5, 0, false) clears mask 1 and returns 4; index 31 works on the sign bit.
		/// </summary>
		public static int SetBitValue(int value, ushort index, bool bitValue)
		{
			if (index > 31)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			int num = 1 << index;
			if (bitValue)
			{
				return value | num;
			}
			return value & ~num;
		}

		/// <summary>
		/// On failure it falls back to a float parse truncated toward zero: "3.9" gives 3 and
		/// "-2.5" gives -2, while unparseable text gives 0.
		/// </summary>
		public static int StringToInt(string str)
		{
			int result;
			try
			{
				result = int.Parse(str);
			}
			catch (Exception ex)
			{
				LOGHelper.LogError(new object[]
				{
					"StringToInt Invalid format! str = ",
					str,
					" error = ",
					ex.Message
				});
				float num = GlobalMethods.StringToFloat(str);
				result = (int)num;
			}
			return result;
		}

		public static float StringToFloat(string str)
		{
			float result;
			try
			{
				result = float.Parse(str);
			}
			catch (Exception ex)
			{
				LOGHelper.LogError(new object[]
				{
					"StringToFloat Invalid format! str = ",
					str,
					" error = ",
					ex.Message
				});
				result = 0f;
			}
			return result;
		}

		public static void CloneData<T>(T toData, T fromData)
		{
			DataToCopy.Clone<T>(toData, fromData);
		}

		public static bool IsEqualData<T>(T srcData, T compData)
		{
			return DataIsEqual.IsEqual<T>(srcData, compData);
		}

		/// <summary>
		/// "08:30" gives 8*3600 + 30*60 = 30600 seconds; parts after the second colon are ignored.
		/// </summary>
		public static int GetTimeByHourMinuteTimeString(string timeString)
		{
			int result = 0;
			string[] parts = timeString.Split(new char[]
			{
				':'
			});
			if (parts.Length < 2)
			{
				throw new ArgumentException(StringMaker.StrCat("Invalid format! timeString = ", timeString));
			}
			try
			{
				int hours = int.Parse(parts[0]);
				int minutes = int.Parse(parts[1]);
				result = hours * 3600 + minutes * 60;
			}
			catch (Exception ex)
			{
				throw new ArgumentException(StringMaker.StrCat("Invalid format! timeString = ", timeString, " ", ex.Message));
			}
			return result;
		}

		/// <summary>
		/// "08:00-09:30" gives [28800, 34200], and null or empty input returns [0, 0]; end is not
		/// checked against start.
		/// </summary>
		public static int[] GetStartTimeAndEndTimeByHourMinuteTimeString(string timeString)
		{
			int[] startAndEnd = new int[2];
			if (!string.IsNullOrEmpty(timeString))
			{
				string[] parts = timeString.Split(new char[]
				{
					'-'
				});
				if (parts.Length < 2)
				{
					throw new ArgumentException(StringMaker.StrCat("Invalid format! timeString = ", timeString));
				}
				try
				{
					startAndEnd[0] = GlobalMethods.GetTimeByHourMinuteTimeString(parts[0]);
					startAndEnd[1] = GlobalMethods.GetTimeByHourMinuteTimeString(parts[1]);
				}
				catch (Exception ex)
				{
					throw new ArgumentException(StringMaker.StrCat("Invalid format! timeString = ", timeString, " ", ex.Message));
				}
			}
			return startAndEnd;
		}
	}
}
