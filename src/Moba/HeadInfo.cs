using UnityEngine;
using ZennoNo;

namespace Moba
{
	/// <summary>
	/// The display over an actor's head and the numbers that pop out of it; focused while the
	/// actor is the player's target.
	/// </summary>
	public class HeadInfo
	{
		public PopEmitter popEmitter = new PopEmitter();
		public bool focused;
		public FastChatBubble fastChatBubble;

		public void SetFocus(bool focus)
		{
			focused = focus;
		}
	}

	public class PopEmitter
	{
		public int lastGold;

		public void PopupGlodText(ActorInfo actorInfo, string prefix, int gold, Color color, float offsetX, float offsetY)
		{
			lastGold = gold;
		}
	}
}
