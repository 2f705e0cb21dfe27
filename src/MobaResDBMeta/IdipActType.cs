namespace MobaResDBMeta
{
	public enum IdipActType
	{
		IdipActType_None = 0,
	}
}
