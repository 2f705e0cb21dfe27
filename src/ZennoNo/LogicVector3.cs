using UnityEngine;

namespace ZennoNo
{
	/// <summary>
	/// A battle-logic position in whole millimetres, so that every client computes the same.
	/// </summary>
	public struct LogicVector3
	{
		public int x;
		public int y;
		public int z;

		public LogicVector3(int x, int y, int z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static LogicVector3 FromFloat(Vector3 v)
		{
			return new LogicVector3(Mathf.RoundToInt(v.x * 1000f), Mathf.RoundToInt(v.y * 1000f), Mathf.RoundToInt(v.z * 1000f));
		}

		public Vector3 ToFloat()
		{
			return new Vector3(x / 1000f, y / 1000f, z / 1000f);
		}

		public int magnitudeD4
		{
			get { return (int)System.Math.Sqrt((double)x * x + (double)y * y + (double)z * z); }
		}

		public static LogicVector3 operator -(LogicVector3 a, LogicVector3 b)
		{
			return new LogicVector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}
}
