/// <summary>
/// The hero a hero screen shows.
/// </summary>
public class MBHeroData
{
	public int heroID;
	public MobaResDBMeta.HeroDescCompress HeroConfig;
}
