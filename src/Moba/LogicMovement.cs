namespace Moba
{
	/// <summary>
	/// An actor's movement in battle logic.
	/// </summary>
	public class LogicMovement
	{
	}
}
