/// <summary>
/// A portrait frame as the frame table and the player's frame list give it: isLock 0 when the
/// player owns it, isNew 1 until the player has looked at it; iParam1 is the lowest rank id that
/// shows it around a head.
/// </summary>
public class HeadBoderDec
{
	public ushort wID;
	public string szIcon;
	public string szName;
	public string Source;
	public byte bLogoFrameType;
	public int iParam1;
	public byte isLock;
	public byte isNew;
}
