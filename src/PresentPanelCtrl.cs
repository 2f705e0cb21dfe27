/// <summary>
/// The screen that gives a hero or skin to a friend.
/// </summary>
public class PresentPanelCtrl : BaseUI
{
	public enum PresentType
	{
		ePresent = 0,
	}

	public class PresentParam
	{
		public PresentType type;
		public int isActive;
		public ulong roleID;
		public ShopItemData itemData;
	}
}
