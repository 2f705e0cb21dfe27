namespace MobaResDBMeta
{
	public enum MainlandPlayType
	{
		MainlandPlayType_None = 0,
		ASYNCARENA_1V1 = 12,
	}
}
