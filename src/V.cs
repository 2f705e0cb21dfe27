/// <summary>
/// Game-wide view settings.
/// </summary>
public class V
{
	private static int m_effectClipLod = 0;

	public static void SetEffectClipLod(int lod)
	{
		m_effectClipLod = lod;
	}
}
