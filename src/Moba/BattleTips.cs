using System.Collections.Generic;

namespace Moba
{
	/// <summary>
	/// The battle's tip panels that are showing, by kind.
	/// </summary>
	public class BattleTips
	{
		public static List<BubbleColorTextPanel> colorTextTipsList = new List<BubbleColorTextPanel>();
		public static List<BubbleItemPanelCtrl> itemTipsList = new List<BubbleItemPanelCtrl>();
	}
}
