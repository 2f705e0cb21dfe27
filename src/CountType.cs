/// <summary>
/// Two counting modes: single is 0 and accumulate is 1.
/// </summary>
public enum CountType
{
	single = 0,
	accumulate = 1,
}
