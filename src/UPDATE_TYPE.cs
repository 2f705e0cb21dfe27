/// <summary>
/// What a version update fetches: the program, its resources, or the HD resources.
/// </summary>
public enum UPDATE_TYPE
{
	UT_APK = 0,
	UT_RESOURCE = 1,
	UT_HD_RESOURCE = 2,
}
