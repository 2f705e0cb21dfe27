namespace Moba
{
	/// <summary>
	/// An actor's running: its current speed.
	/// </summary>
	public class RunBehavior
	{
		public int speed;

		public void OnSpeedChanged(int newSpeed)
		{
			speed = newSpeed;
		}
	}
}
