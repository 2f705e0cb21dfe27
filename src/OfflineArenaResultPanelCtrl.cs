using UnityEngine;

/// <summary>
/// The async arena's result panel: it goes on once the rank promotion shown over it closes.
/// </summary>
public class OfflineArenaResultPanelCtrl : BaseUI
{
	public bool promotionClosed;

	public void OnPromotionClosed()
	{
		promotionClosed = true;
	}
}
