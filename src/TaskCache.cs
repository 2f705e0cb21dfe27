using MOBAProtocol;

/// <summary>
/// The player's daily activities and tasks as the server sent them.
/// </summary>
public class TaskCache
{
	public static PlayerActivityListNewCS activityListData = new PlayerActivityListNewCS();
	public static PlayerTaskListCS taskData = new PlayerTaskListCS();
}
