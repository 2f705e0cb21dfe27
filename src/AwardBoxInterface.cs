using MOBAProtocol;

/// <summary>
/// The award boxes as the server last sent them: the draw prices and each box's draw counts.
/// </summary>
public class AwardBoxInterface
{
	public static DrawPriceInfoRes awardBoxInfoRes = new DrawPriceInfoRes();
	public static PlayerAwardBoxInfoCS awardBoxInfo = new PlayerAwardBoxInfoCS();
	public static AwardBoxDrawCond bronzeBoxDrawOneCond = new AwardBoxDrawCond();
	public static AwardBoxDrawCond goldBoxDrawOneCond = new AwardBoxDrawCond();
}

public class AwardBoxDrawCond
{
	public uint dwInteval;
}
