namespace Moba
{
	public enum AttrType
	{
		ATTR_CUR_HUD = 0,
	}
}
