/// <summary>
/// What an ObstacleCtrl element does to its target when its event fires.
/// </summary>
public enum CtrlBehavior
{
	None = 0,
	Enable = 1,
	Disable = 2,
}
