namespace ZennoNo
{
	/// <summary>
	/// A unit's logic position and facing (a D4 unit vector).
	/// </summary>
	public class LogicTransform
	{
		public LogicVector3 position;
		public LogicVector3 faceToD4 = new LogicVector3(0, 0, 10000);
	}
}
