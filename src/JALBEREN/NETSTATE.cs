namespace JALBEREN
{
	/// <summary>
	/// State of a network link; the values are the ones broadcast as "NetStatusChanged".
	/// </summary>
	public enum NETSTATE
	{
		ns_None = 0,
		ns_Connecting = 1,
		ns_Connected = 2,
		ns_Disconnected = 8,
	}
}
