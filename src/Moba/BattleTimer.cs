namespace Moba
{
	/// <summary>
	/// The battle clock: seconds since the start, after a head count-down.
	/// </summary>
	public class BattleTimer
	{
		public float headTime;
		public float passTime;
		public bool running;
		public long SyncStartTime;

		public void Start(float head)
		{
			headTime = head;
			passTime = 0f;
			running = true;
		}

		public void Tick(float deltaTime)
		{
			if (!running)
			{
				return;
			}
			if (headTime > 0f)
			{
				headTime -= deltaTime;
				return;
			}
			passTime += deltaTime;
		}

		public int GetPassSeconds()
		{
			return (int)passTime;
		}
	}
}
