/*
 * A VIP config that holds only a PVP money increase.
 */
namespace MobaResDBMeta
{
	public class VipCfgDesc
	{
		public int iPvpMoneyIncrease;
	}
}
