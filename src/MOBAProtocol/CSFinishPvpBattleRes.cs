/*
 * Result of finishing a PvP battle: play type, mainland, money added and achievement info.
 */
namespace MOBAProtocol
{
	public class CSFinishPvpBattleRes : ProtoData
	{
		public byte bPlayType;
		public ushort wMainlandID;
		public int iAddMoney;
		public PvpAchievementInfoCS stAchievementInfo = new PvpAchievementInfoCS();
	}
}
