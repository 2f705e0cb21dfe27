using System.Collections.Generic;
using MOBAProtocol;

namespace JALBEREN
{
	/// <summary>
	/// What the box screen shows: the draw prices and the awards of the last draw.
	/// </summary>
	public class AwardBoxInfo
	{
		public List<uint> Prices = new List<uint>();
		public List<CommAwardInfo> AwardList = new List<CommAwardInfo>();

		public void RefreshBoxInfo()
		{
			Prices.Clear();
			DrawPriceInfoRes info = AwardBoxInterface.awardBoxInfoRes;
			for (int i = 0; info != null && i < info.bPriceNum && i < info.PriceList.Length; i++)
			{
				Prices.Add(info.PriceList[i]);
			}
			Messenger.Broadcast("UI_RefreshAwardBoxInfo");
		}

		public void RefreshAwardList(CSDrawAwardBoxResultRes res)
		{
			AwardList.Clear();
			for (int i = 0; i < res.bDropNum && i < res.astDropList.Length; i++)
			{
				AwardList.Add(CommAwardInfo.ConvertNetDataToLocalData(res.astDropList[i]));
			}
		}
	}
}
