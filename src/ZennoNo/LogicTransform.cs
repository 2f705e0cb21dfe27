namespace ZennoNo
{
	/// <summary>
	/// An actor's place in battle logic units.
	/// </summary>
	public class LogicTransform
	{
		public LogicVector3 position;
	}
}
