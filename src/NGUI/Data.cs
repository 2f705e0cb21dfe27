namespace NGUI
{
	/// <summary>
	/// A view model the UI binds to.
	/// </summary>
	public class Data
	{
	}
}
