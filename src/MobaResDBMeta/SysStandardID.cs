/*
 * System standard ids: ChangeNameTime is 101 and ConstPayName is 102.
 */
namespace MobaResDBMeta
{
	public enum SysStandardID
	{
		ChangeNameTime = 101,
		ConstPayName = 102,
	}
}
