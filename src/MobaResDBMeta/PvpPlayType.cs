/*
 * PVP play kinds from 0, none, to 3, five versus AI.
 */
namespace MobaResDBMeta
{
	public enum PvpPlayType
	{
		PvpPlayType_None = 0,
		PvpPlayType_1V1AI = 1,
		PvpPlayType_3V3AI = 2,
		PvpPlayType_5vsAI = 3,
	}
}
