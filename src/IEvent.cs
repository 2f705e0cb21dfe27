/// <summary>
/// An event as a key with two untyped parameters.
/// </summary>
public interface IEvent
{
	uint GetKey();

	object GetParam1();

	object GetParam2();
}
