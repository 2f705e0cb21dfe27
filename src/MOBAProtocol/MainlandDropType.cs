namespace MOBAProtocol
{
	public enum MainlandDropType
	{
		MainlandDropType_Money = 1,
		MainlandDropType_Ware = 2,
		MainlandDropType_Hero = 3,
		MainlandDropType_Exp = 4,
		MainlandDropType_Energy = 7,
		MainlandDropType_Skin = 8,
		MainlandDropType_LogoAndFrame = 9,
	}
}
