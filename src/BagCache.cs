/*
 * SimpleMoney pairs a money type with an amount; PlayerAwardBoxScoreOne holds a score box's draw
 * type, free draw count and last draw time.
 */
using MOBAProtocol;
using JALBEREN;
using MobaResDBMeta;

public struct SimpleMoney
{
    public MoneyType moneyType;
    public uint moneyNum;
    public SimpleMoney(MoneyType type, uint num)
    {
        moneyType = type;
        moneyNum = num;
    }
}

/// <summary>
/// 积分宝箱
/// </summary>
public class PlayerAwardBoxScoreOne
{
    //宝箱是免费还是付费
    public ScoreAwardBoxType DrawType;
    public ushort FreeDrawTimes;
    public uint AwardScoreLastDrawTime;
}
