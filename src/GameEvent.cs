/// <summary>
/// Holds a key and two untyped parameters as an IEvent; postEvent queues these, and dispatchEvent
/// reads them back through the interface.
/// </summary>
public class GameEvent : IEvent
{
	private uint key;

	private object param1;

	private object param2;

	uint IEvent.GetKey()
	{
		return this.key;
	}

	object IEvent.GetParam1()
	{
		return this.param1;
	}

	object IEvent.GetParam2()
	{
		return this.param2;
	}

	public GameEvent(uint k, object p1, object p2)
	{
		this.key = k;
		this.param1 = p1;
		this.param2 = p2;
	}
}
