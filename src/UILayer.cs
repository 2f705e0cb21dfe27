/// <summary>
/// Depth offset of a screen's panels.
/// </summary>
public enum UILayer
{
	Normal = 0,
	Top = 200,
}

public enum UIMemoryUsage
{
	Normal = 0,
}
