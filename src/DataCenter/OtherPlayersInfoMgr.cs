namespace DataCenter
{
	public class PlayerPresentEnergy
	{
		public uint EnergySum;
	}

	/// <summary>
	/// What the client knows of players: the energy friends have given the player today.
	/// </summary>
	public class OtherPlayersInfoMgr
	{
		private static PlayerPresentEnergy s_myPresentEnergy = new PlayerPresentEnergy();

		public static PlayerPresentEnergy GetMyPlayerPresentEnergy()
		{
			return s_myPresentEnergy;
		}
	}
}
