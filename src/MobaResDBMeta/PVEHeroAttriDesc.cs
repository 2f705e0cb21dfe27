/*
 * The display name of a PVE hero attribute under its attribute id.
 */
namespace MobaResDBMeta
{
	public class PVEHeroAttriDesc
	{
		public int iAttrID;
		public string szName;
	}
}
