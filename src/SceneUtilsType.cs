// What the main menu opens on when a scene change brings the player back to it.
public enum SceneUtilsType
{
	None = 0,
	MenuGotoChallengePanel = 1,
}
