namespace Moba
{
	public class SystemSetingsConstant
	{
		public enum ConjurePatternsType
		{
			Normal = 0,
		}

		public enum ChangeTargetType
		{
			Normal = 0,
		}
	}
}
