// Index of a battle guide's flag in the guide progress bytes' battle block.
public enum GuideCommonType
{
	TYPE_GUIDE_PVP5V5 = 0,
	TYPE_GUIDE_CRYSTRAL = 1,
	TYPE_GUIDE_RANDOMPVP = 2,
	TYPE_GUIDE_BIGBANG_SETTING = 3,
}
