namespace ZennoNo
{
	/// <summary>
	/// One square of the battle map: its centre, its area and its walk mask (0 is free).
	/// </summary>
	public class Cell
	{
		public int Row;
		public int Column;
		public LogicVector3 CellPos;
		public int AreaIndex;
		public int MaskFlag;

		public bool IsFree()
		{
			return MaskFlag == 0;
		}
	}
}
