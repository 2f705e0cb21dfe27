namespace Moba
{
	/// <summary>
	/// The resource-point mode of a battle: each side's held towers and gathered points.
	/// </summary>
	public class FateMode
	{
		public class SideVo
		{
			public int resTowerCount;
			public int resPointCount;
		}

		public SideVo RedVo = new SideVo();
		public SideVo BlueVo = new SideVo();
	}
}
