namespace Moba
{
	/// <summary>
	/// An object kept in a pool; OnReset clears it before it is handed out again.
	/// </summary>
	public abstract class AllocatorReset
	{
		public abstract void OnReset();
	}
}
