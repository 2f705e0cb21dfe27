/*
 * A mail template under dwID, with title and content text.
 */
namespace MobaResDBMeta
{
	public class MailTemplate
	{
		public int dwID;
		public string szTitle;
		public string szContent;
	}
}
