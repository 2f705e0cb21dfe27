namespace ZennoNo
{
	/// <summary>
	/// A buff on a unit: its table row and whether the battle server sent it.
	/// </summary>
	public class Buff
	{
		public MobaResDBMeta.BuffDescCompress desc;
		public bool fromNet;
	}
}
