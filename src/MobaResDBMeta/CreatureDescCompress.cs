namespace MobaResDBMeta
{
	public class CreatureDescCompress
	{
		public int iID;
		public int iRefHero;
		public int iNPCTemplateID;
		public int iNPCStar;
		public int iBodyRadius;
	}
}
