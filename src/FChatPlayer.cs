/// <summary>
/// A chat participant, identified by ID and name. The name defaults to empty.
/// </summary>
public class FChatPlayer
{
	public ulong id;
	public string name = string.Empty;

	public FChatPlayer()
	{
	}

	public FChatPlayer(ulong id, string name)
	{
		this.id = id;
		this.name = name;
	}
}
