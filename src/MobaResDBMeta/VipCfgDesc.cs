namespace MobaResDBMeta
{
	public class VipCfgDesc
	{
		public int wVipLevel;
		public int iPvpMoneyIncrease;
	}
}
