using UnityEngine;

namespace ZennoNo
{
	/// <summary>
	/// A battle-logic position in ten-thousandths of a world unit (D4), so that every client
	/// computes the same.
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
			return new LogicVector3(DecimalMath.FloatD3ToIntD4(v.x), DecimalMath.FloatD3ToIntD4(v.y), DecimalMath.FloatD3ToIntD4(v.z));
		}

		public Vector3 ToFloat()
		{
			return new Vector3(DecimalMath.IntD4ToFloatD3(x), DecimalMath.IntD4ToFloatD3(y), DecimalMath.IntD4ToFloatD3(z));
		}

		public long magnitudeSq
		{
			get { return (long)x * x + (long)y * y + (long)z * z; }
		}

		public int magnitudeD4
		{
			get { return (int)System.Math.Sqrt(magnitudeSq); }
		}

		public int magnitude
		{
			get { return magnitudeD4; }
		}

		/// <summary>
		/// Compares the length with len: negative when shorter, 0 when equal, positive when longer.
		/// </summary>
		public int CompareLen(int len)
		{
			return magnitudeSq.CompareTo((long)len * len);
		}

		public void NormalizeD4()
		{
			int len = magnitudeD4;
			if (len == 0)
			{
				return;
			}
			x = (int)((long)x * 10000 / len);
			y = (int)((long)y * 10000 / len);
			z = (int)((long)z * 10000 / len);
		}

		/// <summary>
		/// The point at distance len along this direction.
		/// </summary>
		public LogicVector3 ForwardOnDir(int len)
		{
			int mag = magnitudeD4;
			if (mag == 0)
			{
				return new LogicVector3(0, 0, 0);
			}
			return new LogicVector3((int)((long)x * len / mag), (int)((long)y * len / mag), (int)((long)z * len / mag));
		}

		public static LogicVector3 operator -(LogicVector3 a, LogicVector3 b)
		{
			return new LogicVector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static LogicVector3 operator +(LogicVector3 a, LogicVector3 b)
		{
			return new LogicVector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}
}
