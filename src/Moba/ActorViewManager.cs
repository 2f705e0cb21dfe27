namespace Moba
{
	/// <summary>
	/// View ranges of the controlled unit, in D4 units.
	/// </summary>
	public static class ActorViewManager
	{
		public static int VisualRange = 10 * 10000;
		public static int OutRange = 12 * 10000;
		public static int AutoCastOutRange = 15 * 10000;
	}
}
