namespace MobaResDBMeta
{
	/// <summary>
	/// Base of the table rows that read their own text fields.
	/// </summary>
	public class DescBase
	{
		public string GetString(byte[] bytes)
		{
			return JALBEREN.GameDataMgr.GetDBString(bytes, false);
		}
	}
}
