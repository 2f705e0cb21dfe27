/// <summary>
/// The guide character's dialog screen: a title, a text and a voice, and what to do when it
/// closes.
/// </summary>
public class XiaoShiMeiDialogGuide
{
	public class DialogContent
	{
		public string title;
		public string content;
		public string voice;
		public Callback onClose;

		public DialogContent(string title, string content, string voice, Callback onClose)
		{
			this.title = title;
			this.content = content;
			this.voice = voice;
			this.onClose = onClose;
		}
	}
}
