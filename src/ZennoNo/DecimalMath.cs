namespace ZennoNo
{
	/// <summary>
	/// Conversions between world floats and the battle logic's ten-thousandths (D4).
	/// </summary>
	public static class DecimalMath
	{
		public static int FloatD3ToIntD4(float value)
		{
			return (int)System.Math.Round(value * 10000.0);
		}

		public static float IntD4ToFloatD3(int value)
		{
			return value / 10000f;
		}
	}
}
