/*
 * Declares the connector event kinds and three callback signatures: one for Apollo results, one
 * for received data and one for a single int.
 */
namespace Network
{
    /// <summary>
    /// Optional parameters on a delegate apply when it is invoked through this type, so
    /// handler(result) passes null login info and Connect_Event.
    /// </summary>
    public delegate void ApolloResultHandler(Apollo.ApolloResult _result, Apollo.ApolloLoginInfo _loginInfo = null, ConnectorEventType _eventType = ConnectorEventType.Connect_Event);

    public enum ConnectorEventType
    {
        StartConnect_Event = 0,
        Connect_Event = 1,
        Reconnect_Event = 2,
        Disconnect_Event = 3,
        RecvedData_Event = 4,
        RecvedUdpData_Event = 5,
        Error_Event = 6,
        RouteChanged_Event = 7,
        RefreshAccount_Event = 8,
    }

    public delegate void ReceiveDataHandler();

    public delegate void SingleIntParameterEventHandler(int _parameter);
}
