namespace Moba
{
	/// <summary>
	/// A unit's buffs; while a story plays the unit is out of the fight.
	/// </summary>
	public class BuffCtrl
	{
		public bool inStory;

		public bool IsInStory()
		{
			return inStory;
		}
	}
}
