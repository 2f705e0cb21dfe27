/// <summary>
/// A machine that a Motor drives while it has work.
/// </summary>
public interface IMotivated
{
	bool isActive();

	void onDrived();

	void onShutdown();
}
