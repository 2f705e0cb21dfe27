namespace ZennoNo
{
	public class PullBuffEffect : BuffEffect
	{
		public static PullBuffEffect Create(bool fromNet)
		{
			return new PullBuffEffect();
		}

		public override bool CtrlByNet(MobaResDBMeta.BuffEffectDescCompress effDesc)
		{
			return false;
		}
	}
}
