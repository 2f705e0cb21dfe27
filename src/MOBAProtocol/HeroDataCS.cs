/*
 * A hero id holder that does not derive from ProtoData.
 */
namespace MOBAProtocol
{
	public class HeroDataCS
	{
		public int iHeroID;
	}
}
