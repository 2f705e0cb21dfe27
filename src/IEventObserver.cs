public interface IEventObserver
{
	/// <summary>
	/// Returns true when the event is consumed.
	/// </summary>
	bool HandleEvent(uint key, object param1, object param2);
}
