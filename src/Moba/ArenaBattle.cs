namespace Moba
{
	/// <summary>
	/// An async arena battle, which can be paused.
	/// </summary>
	public class ArenaBattle : Battle
	{
		public bool mIsPause;
	}
}
