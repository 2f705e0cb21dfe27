namespace Moba
{
	public class BattleActor
	{
	}
}
