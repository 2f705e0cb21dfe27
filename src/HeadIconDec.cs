/// <summary>
/// A portrait the player may pick: an item of the item table, or the picture at url for the
/// network portrait.
/// </summary>
public class HeadIconDec
{
	public uint itemID;
	public byte iconType;
	public string url = string.Empty;
}
