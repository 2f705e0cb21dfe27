namespace Moba.Skill
{
	/// <summary>
	/// A pooled answer to a skill request.
	/// </summary>
	public abstract class SkillResponse
	{
		public virtual void Deconstruct()
		{
		}

		public abstract void DeleteThis();
	}
}
