namespace MobaResDBMeta
{
	public enum AwardType
	{
		锝 = 1,
		足 = 2,
		赑 = 3,
		赒 = 4,
		赓 = 5,
		赔 = 6,
		赕 = 7,
		赖 = 8,
	}
}
